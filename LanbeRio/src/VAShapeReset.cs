using System.Collections.Generic;

public partial class VAShape
{
    /// <summary>
    /// Default state shared by every constructor: empty lists and a fresh ExtActionSetting, which
    /// CopyFrom copies into.
    /// </summary>
    public void Reset()
    {
        Id = 0;
        Name = "";
        ActiveArea = true;
        ActiveTimes = new List<ActiveTime>();
        Behaviors = new List<BEHAVIOR_ENUM>();
        Objects = new List<int>();
        SnapshotCameraIds = new List<int>();
        RecordCameraIds = new List<int>();
        ActiveSmartControls = new List<ActiveSmartControl>();
        ExtActionSetting = new VAShapeExtActionSetting();
        AudioPath = "";
        SendApiList = "";
        ShapeType = VA_SHAPE_TYPE_ENUM.NONE;
        DisplayInCamera = true;
    }
}
