/*
 * Defines the analysis shapes drawn over a camera view, together with each shape's detection and
 * action settings. The constructors take pixel points and the display size, and store every point
 * also as a percentage of that display, so geometry can be compared independent of display size.
 * CopyFrom takes settings and geometry from another shape, sharing most list objects rather than
 * duplicating them. IsChanged compares two shapes and returns true at the first difference.
 * Polygon and cross-line points are compared exactly by percentage, while other shape types
 * compare their percentage bounding box with a 0.7 point tolerance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A point holds both its pixel position and its position as a percentage of the display. Built
/// from a Point, the percentages stay 0 until a VAShape constructor fills them.
/// </summary>
public class VAShapePoint
{
    public int X;
    public int Y;
    public double XPercent;
    public double YPercent;

    public VAShapePoint(System.Drawing.Point p)
    {
        this.X = p.X;
        this.Y = p.Y;
    }

    public VAShapePoint()
    {
        
    }
    /// <summary>
    /// Only the percentages are compared, so the same relative position at a different pixel size
    /// counts as unchanged.
    /// </summary>
    public bool IsChanged(VAShapePoint src)
    {
        if (this.XPercent != src.XPercent || this.YPercent != src.YPercent)
        {
            return true;
        }
        return false;
    }
}

public class VAShapeExtActionSetting
{
    public bool EnableTTSServer;
    public string SpeakContent;
    public bool SpeakOnlyIdenityfingCustomer;
    
    /// <summary>
    /// Defaults: action disabled, empty content, and the third flag set to true.
    /// </summary>
    public VAShapeExtActionSetting()
    {
        this.EnableTTSServer = false;
        this.SpeakContent = "";
        this.SpeakOnlyIdenityfingCustomer = true;
    }

     /// <summary>
     /// Copies values into this existing object. A null src throws.
     /// </summary>
     public void CopyFrom(VAShapeExtActionSetting src)
    {
        this.EnableTTSServer = src.EnableTTSServer;
        this.SpeakContent = src.SpeakContent;
        this.SpeakOnlyIdenityfingCustomer = src.SpeakOnlyIdenityfingCustomer;
      
    }
    
    /// <summary>
    /// Returns false only when all three fields match; string fields compare by value.
    /// </summary>
    public bool IsChanged(VAShapeExtActionSetting src)
    {
        if(this.EnableTTSServer == src.EnableTTSServer && this.SpeakContent == src.SpeakContent && this.SpeakOnlyIdenityfingCustomer == src.SpeakOnlyIdenityfingCustomer )
        {
            return false;
        }
        return true;
    }
    


}

public partial class VAShape
{
    /// <summary>
    /// Id is copied by CopyFrom but never compared by IsChanged.
    /// </summary>
    public long Id;
    public string Name;
    
    public bool ActiveArea;
    /// <summary>
    /// Compared in order through ActiveTime.IsEqual, so reordering the same windows counts as a
    /// change.
    /// </summary>
    public List<ActiveTime> ActiveTimes;
    public List<BEHAVIOR_ENUM> Behaviors;
    
    public float AccuracyPercent;

    public int StandInAreaSeconds;
    public int MinObjectCrowd;
    public int ScanTime;
    public int IgnoreTime;

    public float MinObjWidth;
    public float MaxObjWidth;
    public float MinObjHeight;
    public float MaxObjHeight;
    public float MinRadio;      // Radio min 
    public float MaxRatio;      // Radio Max

    /// <summary>
    /// Compared element by element in order by IsChanged.
    /// </summary>
    public List<System.Int32> Objects;

    // playSound
    public bool EnablePlayAudio;
    public string AudioPath;
    

    // snapshot 
    public bool EnableSnapshotCamera;
    public List<System.Int32> SnapshotCameraIds;

    // quay video 
    public bool EnableRecordCamera;
    public List<System.Int32> RecordCameraIds;
    public int RecordTimeSeconds;

    //  smartControl
    public bool EnableActiveSmartControl;
    public List<ActiveSmartControl> ActiveSmartControls;

    // Dem chung tat ca cac loai doi tuong
    public bool GroupAllObjectCount; 

    //Extension
    public bool EnableExecuteAction;
    /// <summary>
    /// CopyFrom and IsChanged call into this object directly, so it must be non-null on both shapes
    /// involved.
    /// </summary>
    public VAShapeExtActionSetting ExtActionSetting;

    //  SendApi
    public bool EnableSendApi;
    public string SendApiList;
    public int SendApiContentType;
    public int SendApiContentEncoding;
    public int SendApiMinConf;
    public bool SendApiBase64Img;
    public bool SendApiWhenObjEnter;
    public bool SendApiWhenObjLeave;

    public bool UseProxy;

    // Interger value for future
    public int IntVal1;
    public int IntVal2;
    public int IntVal3;
    public int IntVal4;
    public int IntVal5;

    // String value for future
    public String StrVal1;
    public String StrVal2;

    /// <summary>
    /// Selects the geometry in use: Points for POLYGON, P1/P2/Arrow1/Arrow2 for CROSS_LINE, and the
    /// percentage box for any other type. ShapeType itself is not compared by IsChanged.
    /// </summary>
    public VA_SHAPE_TYPE_ENUM ShapeType;
    public bool DisplayInCamera; // show the shape in the live camera view

    /// <summary>
    /// The bounding box as percentages of the display. IsChanged checks it only for shape types
    /// other than POLYGON and CROSS_LINE.
    /// </summary>
    public double XPercent;
    public double YPercent;
    public double WidthPercent;
    public double HeightPercent;

    /// <summary>
    /// The pixel box is copied by CopyFrom but not checked by IsChanged.
    /// </summary>
    public int X;
    public int Y;
    public int Width;
    public int Height;

    public List<VAShapePoint> Points;

    public VAShapePoint P1;
    public VAShapePoint P2;
    public VAShapePoint Arrow1;
    public VAShapePoint Arrow2;

    /// <summary>
    /// Builds a cross-line shape. The four passed point objects are stored as they are, and their
    /// percentage fields are filled in place. For example, on a 1280x720 display a point at
    /// (640,180) gets XPercent 50 and YPercent 25. A zero display width or height makes the
    /// division yield Infinity or NaN, since the divisor is a double.
    /// </summary>
    public VAShape(VAShapePoint p1, VAShapePoint p2, VAShapePoint arrow1, VAShapePoint arrow2, int displayWidth, int displayHeight)
    {
        Points = null;
        P1 = null;
        P2 = null;
        Arrow1 = null;
        Arrow2 = null;
        // Geometry is assigned after Reset, so the passed points are what remain on the shape.
        this.Reset();
        this.P1 = p1;
        this.P2 = p2;
        this.Arrow1 = arrow1;
        this.Arrow2 = arrow2;

        double doubleWidth = displayWidth;
        double doubleHeight = displayHeight;
        // p1 and this.P1 are the same object, so either name updates it.
        p1.XPercent = p1.X * 100 / doubleWidth;
        p1.YPercent = p1.Y * 100 / doubleHeight;

        this.P2.XPercent = p2.X * 100 / doubleWidth;
        this.P2.YPercent = p2.Y * 100 / doubleHeight;

        this.Arrow1.XPercent = arrow1.X * 100 / doubleWidth;
        this.Arrow1.YPercent = arrow1.Y * 100 / doubleHeight;

        this.Arrow2.XPercent = arrow2.X * 100 / doubleWidth;
        this.Arrow2.YPercent = arrow2.Y * 100 / doubleHeight;

    }
    /// <summary>
    /// Builds a polygon shape. A null or empty list is stored as given and no percentages are
    /// computed. Otherwise each point's percentages are filled in place, on the same objects the
    /// caller passed.
    /// </summary>
    public VAShape(List<VAShapePoint> points, int displayWidth, int displayHeight)
    {
        Points = null;
        P1 = null;
        P2 = null;
        Arrow1 = null;
        Arrow2 = null;
        this.Reset();
        this.Points = points;
        if (points != null && points.Count > 0)
        {
            double doubleWidth = displayWidth;
            double doubleHeight = displayHeight;

            foreach (VAShapePoint p in Points)
            {
                p.XPercent = p.X * 100 / doubleWidth;
                p.YPercent = p.Y * 100 / doubleHeight;
            }
        }
    }

    public VAShape()
    {
        Points = null;
        P1 = null;
        P2 = null;
        Arrow1 = null;
        Arrow2 = null;
        this.Reset();
    }

    /// <summary>
    /// Copies settings and geometry from src. Behaviors, Objects, SnapshotCameraIds,
    /// RecordCameraIds and ActiveSmartControls end up as the same list objects as in src, so later
    /// edits to those lists show in both shapes. ExtActionSetting is copied field by field into
    /// this shape's existing object.
    /// </summary>
    public void CopyFrom(VAShape src)
    {
        this.Id = src.Id;
        this.Name = src.Name;
        this.ShapeType = src.ShapeType;
        this.DisplayInCamera = src.DisplayInCamera;

        this.XPercent = src.XPercent;
        this.YPercent = src.YPercent;
        this.WidthPercent = src.WidthPercent;
        this.HeightPercent = src.HeightPercent;

        this.X = src.X;
        this.Y = src.Y;
        this.Width = src.Width;
        this.Height = src.Height;

        this.ActiveArea = src.ActiveArea;
        this.Behaviors = src.Behaviors;
        this.AccuracyPercent = src.AccuracyPercent;
        this.StandInAreaSeconds = src.StandInAreaSeconds;
        this.MinObjectCrowd = src.MinObjectCrowd;
        this.ScanTime = src.ScanTime;
        this.IgnoreTime = src.IgnoreTime;

        this.MinObjWidth = src.MinObjWidth;
        this.MaxObjWidth = src.MaxObjWidth;
        this.MinObjHeight = src.MinObjHeight;
        this.MaxObjHeight = src.MaxObjHeight;
        this.MinRadio = src.MinRadio;
        this.MaxRatio = src.MaxRatio;

        this.Objects = src.Objects;

        this.EnablePlayAudio = src.EnablePlayAudio;
        this.AudioPath = src.AudioPath;

        this.EnableSnapshotCamera = src.EnableSnapshotCamera;
        this.SnapshotCameraIds = src.SnapshotCameraIds;

        this.EnableRecordCamera = src.EnableRecordCamera;
        this.RecordCameraIds = src.RecordCameraIds;
        this.RecordTimeSeconds = src.RecordTimeSeconds;

        this.EnableActiveSmartControl = src.EnableActiveSmartControl;
        this.ActiveSmartControls = src.ActiveSmartControls;

        this.EnableExecuteAction = src.EnableExecuteAction;
        this.ExtActionSetting.CopyFrom(src.ExtActionSetting);

        this.EnableSendApi = src.EnableSendApi;
        this.SendApiList = src.SendApiList;
        this.SendApiContentType = src.SendApiContentType;
        this.SendApiContentEncoding = src.SendApiContentEncoding;
        this.SendApiMinConf = src.SendApiMinConf;
        this.SendApiBase64Img = src.SendApiBase64Img;
        this.SendApiWhenObjEnter = src.SendApiWhenObjEnter;
        this.SendApiWhenObjLeave = src.SendApiWhenObjLeave;

        this.UseProxy = src.UseProxy;

        this.IntVal1 = src.IntVal1;
        this.IntVal2 = src.IntVal2;
        this.IntVal3 = src.IntVal3;
        this.IntVal4 = src.IntVal4;
        this.IntVal5 = src.IntVal5;
        this.StrVal1 = src.StrVal1;
        this.StrVal2 = src.StrVal2;

        // A new list is built, but it holds the same ActiveTime objects. A null source list gives
        // an empty list here. IsChanged then reports a change between this copy and its null-list
        // source, because one list is null and the other is not.
        this.ActiveTimes = new List<ActiveTime>();
        if (src.ActiveTimes != null)
        {
            foreach (ActiveTime t in src.ActiveTimes)
            {
                this.ActiveTimes.Add(t);
            }
        }

        this.GroupAllObjectCount = src.GroupAllObjectCount;

        // ShapeType was just taken from src, so only the geometry for src's type is copied. If
        // src.Points is null, this.Points keeps its previous value. The list is new, but its point
        // objects are shared.
        if (ShapeType == VA_SHAPE_TYPE_ENUM.POLYGON)
        {
            if (src.Points != null)
            {
                this.Points = new List<VAShapePoint>();
                foreach (VAShapePoint p in src.Points)
                {
                    this.Points.Add(p);
                }
            }
        }
        else if (ShapeType == VA_SHAPE_TYPE_ENUM.CROSS_LINE)
        {
            VAShapePoint p1 = src.P1;
            VAShapePoint p2 = src.P2;
            VAShapePoint a1 = src.Arrow1;
            VAShapePoint a2 = src.Arrow2;

            // All four cross-line points must be present; otherwise the previous points of this
            // shape are kept.
            if (p1 != null && p2 != null && a1 != null && a2 != null)
            {
                this.P1 = p1;
                this.P2 = p2;
                this.Arrow1 = a1;
                this.Arrow2 = a2;
            }
        }
    }

    /// <summary>
    /// Returns true at the first difference found. DisplayInCamera is always checked. When
    /// GlobalProvider.IsSupportImageProcessing is false, only DisplayInCamera and, for box-type
    /// shapes, the percentage box are compared.
    /// </summary>
    public bool IsChanged(VAShape src)
    {
        if (DisplayInCamera != src.DisplayInCamera)
        {
            return true;
        }
        if (GlobalProvider.IsSupportImageProcessing)
        {
            // Any difference among these scalar settings goes to the else branch and reports a
            // change. ExtActionSetting is compared by its own IsChanged.
            if (Name == src.Name &&
                        ActiveArea == src.ActiveArea &&
                        AccuracyPercent == src.AccuracyPercent &&
                        StandInAreaSeconds == src.StandInAreaSeconds &&
                        MinObjectCrowd == src.MinObjectCrowd &&
                        ScanTime == src.ScanTime &&
                        IgnoreTime == src.IgnoreTime &&

                        MinObjWidth == src.MinObjWidth &&
                        MaxObjWidth == src.MaxObjWidth &&
                        MinObjHeight == src.MinObjHeight &&
                        MaxObjHeight == src.MaxObjHeight &&
                        MinRadio == src.MinRadio &&
                        MaxRatio == src.MaxRatio &&

                        EnablePlayAudio == src.EnablePlayAudio &&
                         AudioPath == src.AudioPath &&

                        EnableSnapshotCamera == src.EnableSnapshotCamera &&
                        EnableRecordCamera == src.EnableRecordCamera &&
                        RecordTimeSeconds == src.RecordTimeSeconds &&
                       
                        EnableActiveSmartControl == src.EnableActiveSmartControl &&
                        GroupAllObjectCount == src.GroupAllObjectCount &&
                        EnableExecuteAction == src.EnableExecuteAction &&
                        !ExtActionSetting.IsChanged(src.ExtActionSetting) &&
                        EnableSendApi == src.EnableSendApi &&
                        SendApiList == src.SendApiList &&
                        SendApiContentType == src.SendApiContentType &&
                        SendApiContentEncoding == src.SendApiContentEncoding &&
                        SendApiMinConf == src.SendApiMinConf &&
                        SendApiBase64Img == src.SendApiBase64Img &&
                        SendApiWhenObjEnter == src.SendApiWhenObjEnter &&
                        SendApiWhenObjLeave == src.SendApiWhenObjLeave &&
                        UseProxy == src.UseProxy &&
                        IntVal1 == src.IntVal1 &&
                        IntVal2 == src.IntVal2 &&
                        IntVal3 == src.IntVal3 &&
                        IntVal4 == src.IntVal4 &&
                        IntVal5 == src.IntVal5 &&
                        StrVal1 == src.StrVal1 &&
                        StrVal2 == src.StrVal2)
            {
                // The same pattern repeats for each list below. Both null counts as equal, and
                // only one null counts as changed. Different counts count as changed; otherwise
                // elements are compared in order.
                if (ActiveTimes != null || src.ActiveTimes != null)
                {
                    if (ActiveTimes == null && src.ActiveTimes != null)
                    {
                        return true;
                    }
                    if (ActiveTimes != null && src.ActiveTimes == null)
                    {
                        return true;
                    }
                    if (ActiveTimes != null && src.ActiveTimes != null)
                    {
                        if (ActiveTimes.Count != src.ActiveTimes.Count)
                        {
                            return true;
                        }
                        for (int i = 0; i < ActiveTimes.Count; i++)
                        {
                            // IsEqual ignores IsActive, so toggling IsActive alone is not reported
                            // here.
                            if (!ActiveTimes[i].IsEqual(src.ActiveTimes[i]))
                            {
                                return true;
                            }
                        }
                    }
                }

                if (Behaviors != null || src.Behaviors != null)
                {
                    if (Behaviors == null && src.Behaviors != null)
                    {
                        return true;
                    }
                    if (Behaviors != null && src.Behaviors == null)
                    {
                        return true;
                    }
                    if (Behaviors != null && src.Behaviors != null)
                    {

                        if (Behaviors.Count != src.Behaviors.Count)
                        {
                            return true;
                        }
                        for (int i = 0; i < Behaviors.Count; i++)
                        {
                            if (Behaviors[i] != src.Behaviors[i])
                            {
                                return true;
                            }
                        }
                    }
                }

                if (Objects != null || src.Objects != null)
                {
                    if (Objects == null && src.Objects != null)
                    {
                        return true;
                    }
                    if (Objects != null && src.Objects == null)
                    {
                        return true;
                    }
                    if (Objects != null && src.Objects != null)
                    {
                        if (Objects.Count != src.Objects.Count)
                        {
                            return true;
                        }
                        for (int i = 0; i < Objects.Count; i++)
                        {
                            if (Objects[i] != src.Objects[i])
                            {
                                return true;
                            }
                        }
                    }
                }

                if (SnapshotCameraIds != null || src.SnapshotCameraIds != null)
                {
                    if (SnapshotCameraIds == null && src.SnapshotCameraIds != null)
                    {
                        return true;
                    }
                    if (SnapshotCameraIds != null && src.SnapshotCameraIds == null)
                    {
                        return true;
                    }
                    if (SnapshotCameraIds != null && src.SnapshotCameraIds != null)
                    {
                        if (SnapshotCameraIds.Count != src.SnapshotCameraIds.Count)
                        {
                            return true;
                        }
                        for (int i = 0; i < SnapshotCameraIds.Count; i++)
                        {
                            if (SnapshotCameraIds[i] != src.SnapshotCameraIds[i])
                            {
                                return true;
                            }
                        }
                    }
                }
                if (RecordCameraIds != null || src.RecordCameraIds != null)
                {
                    if (RecordCameraIds == null && src.RecordCameraIds != null)
                    {
                        return true;
                    }
                    if (RecordCameraIds != null && src.RecordCameraIds == null)
                    {
                        return true;
                    }
                    if (RecordCameraIds != null && src.RecordCameraIds != null)
                    {
                        if (RecordCameraIds.Count != src.RecordCameraIds.Count)
                        {
                            return true;
                        }
                        for (int i = 0; i < RecordCameraIds.Count; i++)
                        {
                            if (RecordCameraIds[i] != src.RecordCameraIds[i])
                            {
                                return true;
                            }
                        }
                    }
                }

                if (ActiveSmartControls != null || src.ActiveSmartControls != null)
                {
                    if (ActiveSmartControls == null && src.ActiveSmartControls != null)
                    {
                        return true;
                    }
                    if (ActiveSmartControls != null && src.ActiveSmartControls == null)
                    {
                        return true;
                    }
                    if (ActiveSmartControls != null && src.ActiveSmartControls != null)
                    {
                        if (ActiveSmartControls.Count != src.ActiveSmartControls.Count)
                        {
                            return true;
                        }
                        for (int i = 0; i < ActiveSmartControls.Count; i++)
                        {
                            // Each link is compared by its id and contact string.
                            if (ActiveSmartControls[i].IsChanged(src.ActiveSmartControls[i]))
                            {
                                return true;
                            }
                        }
                    }
                }



                // Unlike the setting lists above, polygon points report a change when both lists
                // are null. That check also guarantees both lists are non-null before Count is
                // read.
                if (ShapeType == VA_SHAPE_TYPE_ENUM.POLYGON)
                {
                    if (Points == null && src.Points != null)
                    {
                        return true;
                    }
                    if (Points != null && src.Points == null)
                    {
                        return true;
                    }
                    if (Points == null && src.Points == null)
                    {
                        return true;
                    }

                    if (Points.Count != src.Points.Count)
                    {
                        return true;
                    }

                    for (int i = 0; i < Points.Count; i++)
                    {
                        // Points are compared only by percentage, with exact equality and no
                        // tolerance.
                        if (Points[i].IsChanged(src.Points[i]) == true)
                        {
                            return true;
                        }
                    }
                }

                // Each of the four points follows the same steps. It counts as changed when either
                // side is null, including both. Otherwise it is changed when XPercent or YPercent
                // differs exactly.
                if (ShapeType == VA_SHAPE_TYPE_ENUM.CROSS_LINE)
                {
                    if (P1 == null && src.P1 != null)
                    {
                        return true;
                    }
                    if (P1 != null && src.P1 == null)
                    {
                        return true;
                    }
                    // Returning here when both are null also keeps the next comparison from
                    // reading a null point.
                    if (P1 == null && src.P1 == null)
                    {
                        return true;
                    }
                    if (P1.XPercent != src.P1.XPercent || P1.YPercent != src.P1.YPercent)
                    {
                        return true;
                    }

                    if (P2 == null && src.P2 != null)
                    {
                        return true;
                    }
                    if (P2 != null && src.P2 == null)
                    {
                        return true;
                    }
                    if (P2 == null && src.P2 == null)
                    {
                        return true;
                    }

                    if (P2.XPercent != src.P2.XPercent || P2.YPercent != src.P2.YPercent)
                    {
                        return true;
                    }

                    if (Arrow1 == null && src.Arrow1 != null)
                    {
                        return true;
                    }
                    if (Arrow1 != null && src.Arrow1 == null)
                    {
                        return true;
                    }
                    if (Arrow1 == null && src.Arrow1 == null)
                    {
                        return true;
                    }
                    if (Arrow1.XPercent != src.Arrow1.XPercent || Arrow1.YPercent != src.Arrow1.YPercent)
                    {
                        return true;
                    }

                    if (Arrow2 == null && src.Arrow2 != null)
                    {
                        return true;
                    }
                    if (Arrow2 != null && src.Arrow2 == null)
                    {
                        return true;
                    }
                    if (Arrow2 == null && src.Arrow2 == null)
                    {
                        return true;
                    }
                    if (Arrow2.XPercent != src.Arrow2.XPercent || Arrow2.YPercent != src.Arrow2.YPercent)
                    {
                        return true;
                    }
                }
            }
            else
            {
                return true;
            }
        }


        // Reached when image processing is unsupported or every check above matched. Polygon and
        // cross-line shapes skip the box comparison.
        switch (ShapeType)
        {
            case VA_SHAPE_TYPE_ENUM.POLYGON:
            case VA_SHAPE_TYPE_ENUM.CROSS_LINE:
                break;
            default:

                double v1, v2;
                v1 = this.XPercent;
                v2 = src.XPercent;
                // A change is reported only when the new value lies outside v1 ± 0.7 percentage
                // points. For example, with v1 = 40.0, v2 = 40.6 stays unchanged, while v2 = 40.8
                // or 39.2 is changed. This absorbs small drift in the percentage box.
                if (v2 < v1 - 0.7 || v2 > v1 + 0.7)
                {
                    return true;
                }
                v1 = this.YPercent;
                v2 = src.YPercent;
                if (v2 < v1 - 0.7 || v2 > v1 + 0.7)
                {
                    return true;
                }



                // Width and height use the same ±0.7 band as the position.
                v1 = this.WidthPercent;
                v2 = src.WidthPercent;
                if (v2 < v1 - 0.7 || v2 > v1 + 0.7)
                {
                    return true;
                }
                v1 = this.HeightPercent;
                v2 = src.HeightPercent;
                if (v2 < v1 - 0.7 || v2 > v1 + 0.7)
                {
                    return true;
                }

                break;
        }
        // No compared field differs.
        return false;
    }
}
