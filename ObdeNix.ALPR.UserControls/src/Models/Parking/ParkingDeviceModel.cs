/*
 * Keeps two device lists, gate controllers and IO controllers, and supports copying and change
 * checks through CopyFrom and IsChanged. CopyFrom rebuilds both lists from another model item by
 * item. IsChanged compares the list counts first, then pairs the items by index using each
 * device's own IsChanged.
 */
using ObdeNix.ALPR.UserControls.Interfaces;
using ObdeNix.ALPR.UserControls.Models.ImageProcessing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObdeNix.ALPR.UserControls.Models.Parking
{
    /// <summary>
    /// Holds the gate and IO controllers of a parking site.
    /// </summary>
    public class ParkingDeviceModel: IBaseSettingModel
    {
        public List<AccessControlModel> AccessControls { get; set; } = new List<AccessControlModel>();
        public List<SmartControlModel> IOControls { get; set; } = new List<SmartControlModel>();
        public void CopyFrom(object obj)
        {
            // A null or non ParkingDeviceModel argument leaves p null, so reading its lists
            // throws.
            ParkingDeviceModel p = obj as ParkingDeviceModel;
            AccessControls = new List<AccessControlModel>();
            foreach (AccessControlModel accessControlModel in p.AccessControls)
            {
                // Items are cloned, so edits to an item affect only this list.
                AccessControlModel accessControlCopy = (AccessControlModel)accessControlModel.Clone();
                // Clone goes through CopyFrom, which skips Model, SerialNumber and Token, so they
                // are copied here to keep the device info.
                accessControlCopy.CopyInfoFromDevice(accessControlModel);
                AccessControls.Add(accessControlCopy);
            }
            IOControls = new List<SmartControlModel>();
            foreach (SmartControlModel smartControlModel in p.IOControls)
            {
                IOControls.Add((SmartControlModel)smartControlModel.Clone());
            }
        }

        public bool IsChanged(object obj)
        {
            ParkingDeviceModel p = obj as ParkingDeviceModel;
            if(AccessControls.Count != p.AccessControls.Count)
            {
                return true;
            }
            // Order matters: the same devices in another order count as changed.
            for (int i = 0; i < AccessControls.Count; i++)
            {
                // Each pair uses AccessControlModel.IsChanged, which ignores Id, Model,
                // SerialNumber and Token.
                if (AccessControls[i].IsChanged(p.AccessControls[i]))
                    return true;
            }
            // IO controllers are only compared when every gate controller matched.
            if (IOControls.Count != p.IOControls.Count)
            {
                return true;
            }
            for (int i = 0; i < IOControls.Count; i++)
            {
                if (IOControls[i].IsChanged(p.IOControls[i]))
                    return true;
            }
            return false;
        }
    }
}
