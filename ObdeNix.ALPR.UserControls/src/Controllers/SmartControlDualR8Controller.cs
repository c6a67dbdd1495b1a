/*
 * Drives an eight-relay I/O board over HTTP. ExecuteAction reads the contact name, desired state
 * and optional auto-off delay from a parking action. It reads the board's status XML, skips the
 * request when the contact already has the wanted state, and otherwise posts to the LED endpoint
 * for that contact. An auto-off is scheduled through Global.AsyncProcess, which calls
 * TriggerContact again with false after the delay.
 */
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.Common.Base;
using ObdeNix.Common.Controllers;
using ObdeNix.Common.Internationalization;
using System;
using System.Threading.Tasks;

namespace ObdeNix.ALPR.UserControls.Controllers
{
    public class SmartControlDualR8Controller : IDeviceController
    {
        private SmartControlModel _smartControl;
        /// <summary>
        /// Valid contact indexes run from 0 to 7, and the status array is sized to match.
        /// </summary>
        private const int MAX_PORT_PER_DEVICE = 8;

        public ExecuteActionStatus ExecuteAction(ParkingActionModel action)
        {
            // The contact name must contain an underscore followed by the index, for example
            // "cont_3" gives contact 3. An empty value is reported without throwing.
            string iocont = action.GetValue<string>("iocont", "");
            if (iocont.Length == 0) return new ExecuteActionStatus("Not found contact");

            try
            {
                // Status defaults to 1, so an action without it switches the contact on.
                ushort status = action.GetValue<ushort>("status", 1);
                string[] arrConts = iocont.Split(new char[] { '_' });
                int contactIndex = int.Parse(arrConts[1]);
                int kcont = action.GetValue<int>("kcont", 0);
                TriggerContact(contactIndex, status == 1);
                // The auto-off is scheduled only when turning a contact on with a positive kcont.
                // For example, status 1 and kcont 5 switch the contact on now and off after a
                // delay of 5.
                if(kcont > 0 && status == 1)
                {
                    AutoOffContact(contactIndex, kcont);
                }
                return new ExecuteActionStatus(RESULT_ENUM.OBDENIX_SUCCESS);
            }
            catch (Exception e)
            {
                // Any failure, including a malformed contact name, a bad index or an HTTP error,
                // is rethrown with the device name prefixed.
                throw new Exception("Execute action I/O control " + _smartControl.Name + " fail: " + e.Message);
            }
        }

        /// <summary>
        /// Throws for an index outside 0..7, an unreachable board, or a reply without "Success!".
        /// It returns true when the contact is already in the wanted state or the board confirms.
        /// </summary>
        private bool TriggerContact(int contactIndex, bool status)
        {
            if(contactIndex < 0 || contactIndex >= MAX_PORT_PER_DEVICE)
            {
                throw new Exception("Contact Index Not Support");
            }

            // nếu trùng với trạng thái trước đó thì trả về với giá trị đã set trước đó.
            if (GetContactStatus(contactIndex) == status)
            {
                return true;
            }

            // The request carries only the contact index and no wanted state.
            FQResult result = HttpController.SendPostRequest(GetAddress("/leds.cgi?led=" + contactIndex), null, null, 3000,
                false, _smartControl.Username, _smartControl.Password, false, HTTP_AUTH_TYPE.HTTP_AUTH_NONE, true);
            if (result.Result != RESULT_ENUM.OBDENIX_SUCCESS)
            {
                throw new Exception(result.Data.ToString());
            }

            // The board's reply text is treated as success only if it contains "Success!".
            if (result.Data.ToString().IndexOf("Success!") >= 0)
            {
                return true;
            }
            throw new Exception("Trigger contact fail because I/O control return fail");
        }

        /// <summary>
        /// Runs the switch-off in the background after sleepTime, so ExecuteAction returns without
        /// waiting for it.
        /// </summary>
        private void AutoOffContact(int contactIndex, int sleepTime)
        {
            Global.AsyncProcess(() =>
            {
                TriggerContact(contactIndex, false);
            }, sleepTime);
        }

        /// <summary>
        /// Fetches /status.xml on every call, so each trigger costs a status read before any
        /// switching request.
        /// </summary>
        private bool GetContactStatus(int contactIndex)
        {
            FQResult result = HttpController.SendGetRequest(GetAddress("/status.xml"), null, null, 3000, 
                _smartControl.Username, _smartControl.Password, true);

            if (result.Result != RESULT_ENUM.OBDENIX_SUCCESS)
            {
                throw new Exception("Unable to connect to I/O control " + _smartControl.Name);
            }

            bool[] status = ParseContactStatus(result.Data.ToString());

            return status[contactIndex];
        }
        
        /// <summary>
        /// For each contact i it finds the closing tag "&lt;/ledi&gt;" and reads the character just
        /// before it: "1" means on, anything else means off. For example,
        /// "&lt;led2&gt;1&lt;/led2&gt;" yields true at index 2. A contact whose tag is missing, or
        /// found at position 0, reads as off.
        /// </summary>
        private bool[] ParseContactStatus(string data)
        {
            bool is_status_open = false;
            bool status_open = false;
            bool[] status = new bool[MAX_PORT_PER_DEVICE];
            for (int i = 0; i < MAX_PORT_PER_DEVICE; i++)
            {
                status[i] = false;
                int index = -1;
                index = data.IndexOf("</led" + i + ">");
                if (index > 0)
                {
                    index--;
                    if (data.Substring(index, 1) == "1")
                    {
                        status_open = true;
                    }
                    else
                    {
                        status_open = false;
                    }
                    status[i] = status_open;

                    if (!is_status_open)
                    {
                        is_status_open = true;
                    }
                }
                else
                {
                    status[i] = false;
                }
            }

            return status;
        }

        public void SetDevice(IDevice device)
        {
            _smartControl = device as SmartControlModel;
        }
        
        /// <summary>
        /// A plain GET of the root page with the device credentials. Any non-success result counts
        /// as not connected.
        /// </summary>
        public Task<bool> TestConnect()
        {
            return Task.Run<bool>(() =>
            {
                FQResult result = HttpController.SendGetRequest(GetAddress("/"), null, null, 10000,
                _smartControl.Username, _smartControl.Password, true);

                if (result.Result == RESULT_ENUM.OBDENIX_SUCCESS)
                {
                    return true;
                }
                return false;
            });
        }

        private string GetAddress(string url)
        {
            var scheme = _smartControl.SSL ? "https" : "http";
            return string.Format("{0}://{1}:{2}{3}", scheme, _smartControl.IpAddress, _smartControl.Port, url);
        }
    }
}
