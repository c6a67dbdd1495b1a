/*
 * Switches numbered contacts on an HTTP device and can turn each off again after a set number of
 * seconds. TriggerContact records requests in the shared _contactStatus table under _lockCS, and
 * the call that finds _status at NONE also starts a background worker. The worker ticks once a
 * second, turning pending contacts on and counting down those with an auto-off time, then sets
 * _status back to NONE and exits once nothing is pending. Every switch reads the device status
 * page and sends a per-contact request, matching ON or OFF in the tag-stripped reply.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using ObdeNix.ALPR.UserControls.Models.Parking;
using ObdeNix.Common.Controllers;
using System.Threading.Tasks;
using ObdeNix.ALPR.UserControls.Base;

namespace ObdeNix.ALPR.UserControls.Controllers
{
    public class SonoffDualR2SmartControl : SmartControlController, IDeviceController
    {
        public SonoffDualR2SmartControl()
        {
        }

        public SonoffDualR2SmartControl(SmartControlModel smartControl) : base(smartControl)
        {
        }

        /// <summary>
        /// Testing and claiming NONE under one lock lets only one caller start a worker; Run is
        /// called outside the lock, and the new worker records this contact itself.
        /// </summary>
        public override void TriggerContact(int contactIndex, int turnOffTimeSec)
        {
            bool start;
            lock (_lockCS)
            {
                start = _status == SMART_CONTROL_STATUS_ENUM.NONE;
                if (start)
                {
                    _status = SMART_CONTROL_STATUS_ENUM.CONNECTING;
                }
                else
                {
                    // With a worker running, the contact is only queued; an ON contact reset to
                    // NONE is confirmed on at the next tick and its countdown restarts from
                    // turnOffTimeSec.
                    UpdateContactStatus(contactIndex, turnOffTimeSec);
                }
            }
            if (start)
            {
                Run(contactIndex, turnOffTimeSec);
            }
        }

        /// <summary>
        /// Resets an existing entry in place, including its error count so a contact that gave up
        /// is retried, or adds a new one; the worker reads these same objects.
        /// </summary>
        private void UpdateContactStatus(int contactIndex, int turnOffTimeSec)
        {
            lock (_lockCS)
            {
                if (_contactStatus.ContainsKey(contactIndex))
                {
                    _contactStatus[contactIndex].Status = SMART_CONTROL_CONTACT_STATUS_ENUM.NONE;
                    _contactStatus[contactIndex].AutoTurnOffTimeSec = turnOffTimeSec;
                    _contactStatus[contactIndex].ContactIndex = contactIndex;
                    _contactStatus[contactIndex].CountErrorSeconds = 0;
                }
                else
                {
                    _contactStatus.Add(contactIndex, new SmartControlContactStatus
                    {
                        AutoTurnOffTimeSec = turnOffTimeSec,
                        ContactIndex = contactIndex
                    });
                }
            }
        }

        private void Run(int contactIndex, int turnOffTimeSec)
        {
            _thread = new Base.BackgroundThread(delegate
            {
                UpdateContactStatus(contactIndex, turnOffTimeSec);
                // Each pass picks the contacts needing work under the lock, then makes the slow
                // HTTP calls outside it, so TriggerContact is not held up meanwhile.
                while (_status != SMART_CONTROL_STATUS_ENUM.NONE)
                {
                    List<SmartControlContactStatus> contactStatus = null;
                    lock (_lockCS)
                    {
                        foreach (var contact in _contactStatus)
                        {
                            if (contact.Value.Status == SMART_CONTROL_CONTACT_STATUS_ENUM.NONE ||
                                contact.Value.Status == SMART_CONTROL_CONTACT_STATUS_ENUM.OFF)
                            {
                                // Failures count one per tick, so a contact gives up after about
                                // 20 seconds of failed attempts. Triggering it again resets the
                                // count.
                                if (contact.Value.CountErrorSeconds < 20)
                                {
                                    if (contactStatus == null)
                                    {
                                        contactStatus = new List<SmartControlContactStatus>();
                                    }
                                    contactStatus.Add(contact.Value);
                                }
                            }
                            else if (contact.Value.Status == SMART_CONTROL_CONTACT_STATUS_ENUM.ON
                                && contact.Value.AutoTurnOffTimeSec > 0 && contact.Value.CloseTimeSeconds > 0)
                            {
                                if (contactStatus == null)
                                {
                                    contactStatus = new List<SmartControlContactStatus>();
                                }
                                contactStatus.Add(contact.Value);
                            }
                        }
                        // Clearing _status inside the lock that TriggerContact checks lets the
                        // next trigger start a new worker. ON contacts with no auto-off time, or
                        // whose countdown reached 0, are not picked again and get no further
                        // requests.
                        if (contactStatus == null)
                        {
                            _status = SMART_CONTROL_STATUS_ENUM.NONE;
                        }
                    }
                    if (contactStatus == null)
                    {
                        break;
                    }
                    foreach (var contact in contactStatus)
                    {
                        if (contact.Status == SMART_CONTROL_CONTACT_STATUS_ENUM.ON)
                        {
                            // Example: with 5 seconds, tick 1 turns the contact on and sets 5;
                            // ticks 2 to 6 count down to 0, and tick 6 sends the turn-off.
                            contact.CloseTimeSeconds--;
                            if (contact.CloseTimeSeconds <= 0)
                            {
                                // The contact stays ON. A failed attempt sets one second back so
                                // the next tick retries it.
                                if (!TurnOffContact(contact))
                                {
                                    contact.CloseTimeSeconds = 1;
                                }
                            }
                        }
                        else
                        {
                            if (!TurnOnContact(contact))
                            {
                                lock (_lockCS)
                                {
                                    contact.CountErrorSeconds++;
                                }
                                continue;
                            }
                            lock (_lockCS)
                            {
                                // Without a positive AutoTurnOffTimeSec no countdown starts, so
                                // the contact stays ON and drops out of later ticks.
                                contact.Status = SMART_CONTROL_CONTACT_STATUS_ENUM.ON;
                                if (contact.AutoTurnOffTimeSec > 0)
                                {
                                    contact.CloseTimeSeconds = contact.AutoTurnOffTimeSec;
                                }
                            }
                        }
                    }
                    System.Threading.Thread.Sleep(1000);
                }

            });
            _thread.Start();
        }

        /// <summary>
        /// An already-ON contact returns true without a request; otherwise the contact request is
        /// sent once and the reply decides success.
        /// </summary>
        private bool TurnOnContact(SmartControlContactStatus contactStatus)
        {
            var status = GetStatus();
            if (status == null)
            {
                return false;
            }
            // Removing "{t}" keeps that marker from sitting at either end and hiding ON or OFF.
            status = status.Replace("{t}", "");
            // Contact 1 is read from the start of the text and every other index from its end: for
            // text starting ON and ending OFF, contact 1 is on and contact 2 is off.
            if ((contactStatus.ContactIndex == 1 ? status.StartsWith("ON") : status.EndsWith("ON")))
            {
                return true;
            }
            status = TriggerContact(contactStatus.ContactIndex);
            if (status == null)
            {
                return false;
            }
            return (contactStatus.ContactIndex == 1 ? status.StartsWith("ON") : status.EndsWith("ON"));            
        }

        /// <summary>
        /// Mirrors TurnOnContact with OFF; both send the same contact request, so the reply, not
        /// the request, shows which state was reached.
        /// </summary>
        private bool TurnOffContact(SmartControlContactStatus contactStatus)
        {
            var status = GetStatus();
            if (status == null)
            {
                return false;
            }
            status = status.Replace("{t}", "");
            if ((contactStatus.ContactIndex == 1 ? status.StartsWith("OFF") : status.EndsWith("OFF")))
            {
                return true;
            }
            status = TriggerContact(contactStatus.ContactIndex);
            if (status == null)
            {
                return false;
            }
            return (contactStatus.ContactIndex == 1 ? status.StartsWith("OFF") : status.EndsWith("OFF"));

        }

        private string GetStatus()
        {
            // Any non-success result becomes null, which both callers count as a failed attempt.
            var result = HttpController.SendGetRequest(GetAddress("?m=1"));
            if (result.Result != Common.Base.RESULT_ENUM.SUCCESS)
            {
                return null;
            }
            return StripHTML(result.Data.ToString());
        }

        private string TriggerContact(int contactIndex)
        {
            var result = HttpController.SendGetRequest(GetAddress(string.Format("?m=1&o={0}", contactIndex)));
            if (result.Result != Common.Base.RESULT_ENUM.SUCCESS)
            {
                return null;
            }
            return StripHTML(result.Data.ToString());
        }

        private string StripHTML(string input)
        {
            // The lazy pattern drops each tag alone, so "<b>ON</b> <i>OFF</i>" becomes "ON OFF"; a
            // tag split across lines is kept, as . skips newlines.
            return Regex.Replace(input, "<.*?>", String.Empty).Trim();
        }

        public void SetDevice(IDevice device)
        {
            _smartControl = device as SmartControlModel;
            InitializeContactStatus();
        }

        private string GetAddress(string url)
        {
            if (_smartControl.IpAddress.StartsWith("http://") || _smartControl.IpAddress.StartsWith("https://"))
            {
                return _smartControl.IpAddress + url;
            }
            string protocol = _smartControl.SSL ? "https" : "http";            
            return string.Format("{0}://{1}:{2}{3}", protocol,
                _smartControl.IpAddress, _smartControl.Port, url);
        }

        /// <summary>
        /// Success returns true and failure throws with the result data text, so the task faults
        /// rather than ever returning false.
        /// </summary>
        public Task<bool> TestConnect()
        {
            return Task.Run(() =>
            {
                var result = HttpController.SendGetRequest(GetAddress("/"));
                if(result.Result == Common.Base.RESULT_ENUM.SUCCESS)
                {
                    return true;
                }
                throw new Exception(result.Data.ToString());
            });
        }

        public ExecuteActionStatus ExecuteAction(ParkingActionModel action)
        {
            return new ExecuteActionStatus("FAIL");
        }
    }
}
