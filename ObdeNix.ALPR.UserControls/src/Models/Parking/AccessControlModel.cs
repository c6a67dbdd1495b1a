/*
 * Describes an access-control device as an IDevice. It holds connection settings, credentials,
 * identity fields and a runtime token. Clone copies only the configured fields, and IsChanged and
 * IsChangedConnection compare an edited copy against the stored one. IsValid checks the required
 * fields, and CopyInfoFromDevice brings in the model, serial number and token that the device
 * reports.
 */
using Newtonsoft.Json;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.Common.Internationalization;
using System;

namespace ObdeNix.ALPR.UserControls.Models.Parking
{
    public class AccessControlModel : IDevice
    {
        public Guid Id { get; set; } = Guid.Empty;
        public string Name { get; set; }
        public ACCESS_CONTROL_PRODUCER_ENUM Producer { get; set; }
        public string Address { get; set; }
        public int Port { get; set; } = 5918;
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        public bool SSL { get; set; }
        /// <summary>
        /// Token is kept only in memory, because JsonIgnore leaves it out of serialized settings.
        /// </summary>
        [JsonIgnore]
        public string Token { get; set; }
        /// <summary>
        /// Copies the configured fields only; Model, SerialNumber and Token are filled separately
        /// by CopyInfoFromDevice. The argument must be an AccessControlModel.
        /// </summary>
        public void CopyFrom(IDevice device)
        {
            AccessControlModel a = device as AccessControlModel;
            Id = a.Id;
            Name = a.Name;
            Password = a.Password;
            SSL = a.SSL;
            Address = a.Address;
            Port = a.Port;
            UserName = a.UserName;
            Producer = a.Producer;
        }

        public IDevice Clone()
        {
            AccessControlModel a = new AccessControlModel();
            a.CopyFrom(this);
            return a;
        }

        public bool IsChanged(IDevice device)
        {
            AccessControlModel a = device as AccessControlModel;
            return Name != a.Name ||
                Password != a.Password ||
                SSL != a.SSL ||
                Address != a.Address ||
                Port != a.Port ||
                UserName != a.UserName ||
                Producer != a.Producer;
        }
        /// <summary>
        /// Narrower than IsChanged: Name and Password are left out, so only a change of address,
        /// port, user, producer or SSL counts as a connection change.
        /// </summary>
        public bool IsChangedConnection(IDevice device)
        {
            AccessControlModel a = device as AccessControlModel;
            return 
                Address != a.Address ||
                Port != a.Port ||
                UserName != a.UserName ||
                Producer != a.Producer ||
                SSL != a.SSL;
        }

        public bool IsValid()
        {
            // Throws rather than returning false, using resource keys as the messages for the
            // first two checks; it returns true only when all three checks pass.
            if (string.IsNullOrEmpty(Name))
                throw new Exception("DEVICE_NAME_REQUIRED");
            if (string.IsNullOrEmpty(Address))
                throw new Exception("PLEASE_ENTER_IP_DOMAIN");
            // Accepts ports 1 to 65534; 0 and 65535 both throw with a localized message.
            if (Port <= 0 || Port >= 65535)
                throw new Exception(StringResources.Find("PORT") + ": " + StringResources.Find("INVALID"));
            return true;
        }

        public string GetDescription() { return Address; }

        public void CopyInfoFromDevice(IDevice device)
        {
            AccessControlModel a = device as AccessControlModel;
            Model = a.Model;
            SerialNumber = a.SerialNumber;
            Token = a.Token;
        }

        /// <summary>
        /// Builds an identity string from address and port; for example, Address cam1 and Port 5918
        /// give IP:cam1:5918.
        /// </summary>
        public string UniqueInfo()
        {
            return "IP:" + Address + ":" + Port.ToString();
        }
    }
}
