/*
 * Takes one folder under the desktop user's home folder through insert, lookup, a design saved in
 * it, rename and delete, and checks the folder type along the way.
 */
using System;
using SwitcherPro2008.DataSets.DesignDataSetTableAdapters;
using SwitcherPro2008.DataSets.FolderDataSetTableAdapters;
using Xunit;

namespace SwitcherPro.Tests.DataSets
{
    [Collection("PartsLibrary")]
    public class FolderTreeTests
    {
        public FolderTreeTests()
        {
            DesignDatabase.Ensure();
        }

        [Fact]
        public void FoldersOfAUserAreInsertedTypedRenamedAndDeleted()
        {
            Guid user = DesignDatabase.DesktopUser;
            var folders = new FoldersTableAdapter();
            var home = folders.GetData(null, user);
            Assert.Equal(0, home[0].FolderTypeID);

            folders.Insert("EVM Designs", 3, home[0].ID, user);
            // GetData with a parent id lists that folder's children; the new one is taken as the
            // first.
            var evm = folders.GetData(home[0].ID, user)[0];
            Assert.Equal(3, folders.GetDataByID(evm.ID)[0].FolderTypeID);

            int? designID = null;
            new DesignsTableAdapter().InsertDesignReturnID("EVM board", user, evm.ID, null, 2, ref designID);
            // The design reports its folder's type, 3, as a byte.
            Assert.Equal((byte)3, new DesignsTableAdapter().SelectDesignFolderType(designID));

            folders.Update("Boards", 3, home[0].ID, user, evm.ID, evm.ID);
            Assert.Equal("Boards", folders.GetDataByID(evm.ID)[0].Name);

            // Delete returns the number of rows removed, one here.
            Assert.Equal(1, folders.Delete(evm.ID));
            Assert.Equal(0, folders.GetDataByID(evm.ID).Count);
        }
    }
}
