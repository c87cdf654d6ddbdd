/*
 * Adds one informational capacitor message when the bulk output capacitor placed on channel 0 is
 * not a polymer aluminum type, and adds nothing when that socket is absent.
 */
using System.Collections.Generic;
using SwitcherPro.BusinessLayer.Design;
using SwitcherPro.BusinessLayer.Enumerations;

namespace SwitcherPro.BusinessLayer.CustomMessages
{
    public class CustomMessagesTPS542x : ICustomMessages
    {
        #region ICustomMessages Members

        public void GetCustomMessages(DesignInput inputs, ElementChannels elChannels, int channelNum, ref DesignMessages _DesignMessages)
        {

            Socket outputCapacitorSocket = elChannels.getSocket(0,ElementRoles.CapacitorOutBulk);
           if (outputCapacitorSocket != null)
           {
               ElementTypes OutputCaps = inputs.OutputCapacitorTypes;

               // Only the type of the part the socket targets is tested, and every type other than
               // CapPolymerAluminum adds the note once per call.
               if (outputCapacitorSocket.Target.TargetType != ElementTypes.CapPolymerAluminum)
               {
                   _DesignMessages.Add(
                       "This part currently supports only polymer aluminum output capacitor in SwitcherPro. Please read through the Fabrikam technical document application notes for further design guidelines.", DesignMessage.DesignMessageTypes.Info, DesignMessage.DesignMesssageCategory.Capacitor, 0);
               }

           }
        }
        #endregion
    }
}
