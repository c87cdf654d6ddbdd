/*
 * Reads the board measurements stored for controllers in the parts library. Each test looks up a
 * controller's element GUID by part number through LibraryManager.Instance and asks
 * BoardSpecificationRepository for that controller's boards. The first test then follows the board
 * ID into the loop and efficiency repositories and checks the order of the points. The constructor
 * runs PartsLibraryFiles.Ensure first, so the library files exist before the singleton is touched.
 */
using System;
using System.Linq;
using JalroBex.ProTools.Elements;
using JalroBex.ProTools.PartsLibrary;
using JalroBex.ProTools.PartsLibrary.Provider;
using Xunit;

namespace SwitcherPro.Tests.PartsLibrary
{
    /// <summary>
    /// Sharing this collection name puts the class in one xUnit collection with the other library
    /// tests, so they run one after another on the same files and singleton rather than in
    /// parallel.
    /// </summary>
    [Collection("PartsLibrary")]
    public class BoardMeasurementTests
    {
        public BoardMeasurementTests()
        {
            PartsLibraryFiles.Ensure();
        }

        [Fact]
        public void AControllersBoardIsReadWithItsLoopAndEfficiencyPointsInOrder()
        {
            Guid controller = LibraryManager.Instance.ControllerRepository.GetDataByPartNumber("TPS54620")[0].ElementGUID;

            // The two bool arguments are swapped in a later call; both calls are expected to
            // return the same board first.
            BoardMeasurementsDataSet.BoardSpecificationsDataTable boards = new BoardSpecificationRepository().GetBoardSpecsByControllerId(controller, true, false);

            Assert.Equal(1, boards.Count);
            BoardMeasurementsDataSet.BoardSpecificationsRow board = boards[0];
            Assert.Equal(3.3, board.VoutMax);
            Assert.Equal(12.0, board.VinMax);
            Assert.Equal(board.BoardSpecID, new BoardSpecificationRepository().GetBoardSpecsByControllerId(controller, false, true)[0].BoardSpecID);
            var loop = new LoopMeasurementRepository().GetMeasurementsByBoardSpecId(board.BoardSpecID).Cast<BoardMeasurementsDataSet.MeasuredLoopRow>().ToList();
            Assert.True(loop.Count > 10);
            // Comparing the frequency list with its own sorted copy checks that rows come back in
            // ascending frequency; the gain checks then require both positive and negative values
            // among them.
            Assert.Equal(loop.Select(p => p.Frequency).OrderBy(f => f), loop.Select(p => p.Frequency));
            Assert.Contains(loop, p => p.Gain > 0);
            Assert.Contains(loop, p => p.Gain < 0);
            var efficiency = new EfficiencyMeasurementRepository().GetMeasurementsByBoardSpecId(board.BoardSpecID).Cast<BoardMeasurementsDataSet.MeasuredEfficiencyRow>().ToList();
            Assert.True(efficiency.Count > 5);
            Assert.Equal(efficiency.Select(p => p.Iout).OrderBy(i => i), efficiency.Select(p => p.Iout));
        }

        [Fact]
        public void AControllerWithoutBoardsGetsAnEmptyTable()
        {
            Guid controller = LibraryManager.Instance.ControllerRepository.GetDataByPartNumber("TPS54331")[0].ElementGUID;
            // A controller with no boards is expected to give an empty table rather than null or
            // an exception.
            Assert.Equal(0, new BoardSpecificationRepository().GetBoardSpecsByControllerId(controller, true, false).Count);
        }
    }
}
