/*
 * Holds the video-analytics settings for a camera: scalar options, a list of VAShape areas and a
 * nested AnotherServerVASetting. CopyFrom overwrites this object from another one, building new
 * VAShape objects and copying the nested setting in place. IsChanged compares in a fixed order:
 * first the scalar fields, then the shapes by index, then the nested setting. It stops at the
 * first difference. The query methods scan VaShapes for shapes that are active, have a supported
 * type and complete geometry, and in some cases have behaviors set. RecordSetting is a separate,
 * small time-window setting with the same copy-and-compare pattern.
 */
using System;
using System.Collections.Generic;

// ReSharper disable InconsistentNaming

public class VASetting
{
    //Kich hoat nhan dang bien so
    public bool EnablePlateDetect = true;
    public bool EnableMotionDirectionDetect = true;

    public bool EnableMotionRecord = false;
    public int MotionRecordTime = 5;

    //Chiều chuyển động
    public MOTION_DIRECTION_ENUM MotionDirection = MOTION_DIRECTION_ENUM.NONE;

    public bool InMotionDirection = false;


    public bool AutoLightBalance = false;

    //Thời gian buffer ảnh đợi xử lý-libvarms10 1.1.0.2
    public int VAProcessingTimeMS = 100;

    //Camera duoc chon VA
    public int VAIndex = -1;

    //Su dung VA local
    public bool UseLocalVA = true;

    //Camera vị trí lắp đặt
    public short CameraPosition = 157;

    public short Steep = 0;

    //Nhan dang xe vao
    public bool PriorityEnter = true;

    // ContinueWatch
    public string CameraVAFTPUserName = "";

    // Thông số hệ thống nhận dạng
    public bool VerifyBadPlate = false;
    public string FromVerifyTime = "19:00:00";
    /// <summary>
    /// Times are kept as text and compared as text in IsChanged, so "6:00:00" and "06:00:00" count
    /// as a change. The default From is later than the default To.
    /// </summary>
    public string ToVerifyTime = "06:00:00";

    /// <summary>
    /// Null by default; IsChanged compares by string value, so null and "" count as different.
    /// </summary>
    public string ProvincePriority = null;

    //Lưu thông tin Debug
    public bool SaveDebugImg = false;

    //Thời gian lưu thông tin debug
    public string FromSaveDebugImgTime = "00:00:00";
    public string ToSaveDebugImgTime = "23:59:59";

    //Xử lý theo kích cỡ ảnh chỉ định
    public bool EnableDtPSize = false;

    //Camera setting 2
    public int DtPWidth = 640;
    public int DtPHeight = 480;
    public int minNRes = 6;
    public int maxNRes = 40;
    public int minDMove = 0;

    //Kích hoạt nhận dạng thương hiệu xe
    public bool EnableVehicleAttributeRecognition = false;

    /// <summary>
    /// Null by default, and null is not the same as an empty list: IsChanged reports a change
    /// between the two, and GetImageProcessingVAShapes returns null for one and an empty list for
    /// the other.
    /// </summary>
    public List<VAShape> VaShapes;

    /// <summary>
    /// Created with the object; CopyFrom and IsChanged still recreate it whenever it is null.
    /// </summary>
    public AnotherServerVASetting anotherServerVASetting = new AnotherServerVASetting();

    /// <summary>
    /// Overwrites every field that IsChanged compares, so calling IsChanged against the same source
    /// right afterwards should find no change in the scalar fields. A null vaSetting throws a
    /// NullReferenceException at the first read.
    /// </summary>
    public void CopyFrom(VASetting vaSetting)
    {
        EnablePlateDetect = vaSetting.EnablePlateDetect;
        EnableMotionDirectionDetect = vaSetting.EnableMotionDirectionDetect;
        EnableMotionRecord = vaSetting.EnableMotionRecord;
        MotionRecordTime = vaSetting.MotionRecordTime;
        AutoLightBalance = vaSetting.AutoLightBalance;
        MotionDirection = vaSetting.MotionDirection;
        InMotionDirection = vaSetting.InMotionDirection;
        VAProcessingTimeMS = vaSetting.VAProcessingTimeMS;

        UseLocalVA = vaSetting.UseLocalVA;
        CameraVAFTPUserName = vaSetting.CameraVAFTPUserName;

        VAIndex = vaSetting.VAIndex;
        CameraPosition = vaSetting.CameraPosition;
        Steep = vaSetting.Steep;
        PriorityEnter = vaSetting.PriorityEnter;

        VerifyBadPlate = vaSetting.VerifyBadPlate;
        FromVerifyTime = vaSetting.FromVerifyTime;
        ToVerifyTime = vaSetting.ToVerifyTime;

        ProvincePriority = vaSetting.ProvincePriority;

        SaveDebugImg = vaSetting.SaveDebugImg;
        FromSaveDebugImgTime = vaSetting.FromSaveDebugImgTime;
        ToSaveDebugImgTime = vaSetting.ToSaveDebugImgTime;

        EnableDtPSize = vaSetting.EnableDtPSize;
        DtPWidth = vaSetting.DtPWidth;
        DtPHeight = vaSetting.DtPHeight;
        minNRes = vaSetting.minNRes;
        maxNRes = vaSetting.maxNRes;
        minDMove = vaSetting.minDMove;

        EnableVehicleAttributeRecognition = vaSetting.EnableVehicleAttributeRecognition;

        // Resetting first means a source with null VaShapes leaves this object with null rather
        // than with its previous list.
        VaShapes = null;

        if (vaSetting.VaShapes != null)
        {
            // A new list of new VAShape instances, so adding or removing shapes on one setting
            // does not affect the other.
            VaShapes = new List<VAShape>();
            foreach (VAShape vaShape in vaSetting.VaShapes)
            {
                VAShape shape = new VAShape();
                shape.CopyFrom(vaShape);
                VaShapes.Add(shape);
            }
        }

        // The existing nested instance is overwritten in place rather than replaced, so any other
        // holder of that reference sees the copied values.
        if (anotherServerVASetting == null)
        {
            anotherServerVASetting = new AnotherServerVASetting();
        }
        AnotherServerVASetting s1 = vaSetting.anotherServerVASetting;
        // If the source has no nested setting, this object keeps its current nested values.
        if (s1 != null)
        {
            anotherServerVASetting.CopyFrom(s1);
        }
    }

    public bool IsChanged(VASetting vaSetting)
    {
        // Even this comparison can change the object, because it creates the nested setting when
        // it is missing.
        if (anotherServerVASetting == null)
        {
            anotherServerVASetting = new AnotherServerVASetting();
        }
        if (EnablePlateDetect != vaSetting.EnablePlateDetect
            || EnableMotionDirectionDetect != vaSetting.EnableMotionDirectionDetect
            || EnableMotionRecord != vaSetting.EnableMotionRecord
            || MotionRecordTime != vaSetting.MotionRecordTime
            || MotionDirection != vaSetting.MotionDirection
            || AutoLightBalance != vaSetting.AutoLightBalance
            || InMotionDirection != vaSetting.InMotionDirection

            || VAProcessingTimeMS != vaSetting.VAProcessingTimeMS
            || UseLocalVA != vaSetting.UseLocalVA
            || CameraVAFTPUserName != vaSetting.CameraVAFTPUserName

            || VAIndex != vaSetting.VAIndex
            || CameraPosition != vaSetting.CameraPosition
            || Steep != vaSetting.Steep
            || PriorityEnter != vaSetting.PriorityEnter

            || VerifyBadPlate != vaSetting.VerifyBadPlate
            || FromVerifyTime != vaSetting.FromVerifyTime
            || ToVerifyTime != vaSetting.ToVerifyTime

            || ProvincePriority != vaSetting.ProvincePriority

            || SaveDebugImg != vaSetting.SaveDebugImg
            || FromSaveDebugImgTime != vaSetting.FromSaveDebugImgTime
            || ToSaveDebugImgTime != vaSetting.ToSaveDebugImgTime

            || EnableDtPSize != vaSetting.EnableDtPSize
            || DtPWidth != vaSetting.DtPWidth
            || DtPHeight != vaSetting.DtPHeight
            || minNRes != vaSetting.minNRes
            || maxNRes != vaSetting.maxNRes
            || minDMove != vaSetting.minDMove

            || EnableVehicleAttributeRecognition != vaSetting.EnableVehicleAttributeRecognition
        )
        {
            return true;
        }

        {
            List<VAShape> vaShapes = VaShapes;

            // Exactly one null list counts as a change; if both lists are null, the comparison
            // goes on to the nested setting.
            if(vaShapes == null && vaSetting.VaShapes != null || vaShapes != null && vaSetting.VaShapes == null)
            {
                return true;
            }
            
            if (vaShapes != null)
            {
                // Counts are compared first, then shapes pair by index, so the same shapes in a
                // different order count as changed.
                if (VaShapes.Count != vaSetting.VaShapes.Count)
                {
                    return true;
                }

                for (int i = 0; i < VaShapes.Count; i++)
                {
                    if (VaShapes[i].IsChanged(vaSetting.VaShapes[i]))
                    {
                        return true;
                    }
                }
            }
        }

        AnotherServerVASetting another = vaSetting.anotherServerVASetting;

        // A null nested setting on the other object is not treated as a change, which matches
        // CopyFrom skipping it.
        if (another != null && anotherServerVASetting.IsChanged(another))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns new copies of the active RECTANGLE, POLYGON and CROSS_LINE shapes whose geometry is
    /// complete; other shape types fall through the switch and are dropped. Returns null when
    /// VaShapes is null and an empty list when no shape qualifies.
    /// </summary>
    public List<VAShape> GetImageProcessingVAShapes()
    {
        if (VaShapes == null)
        {
            return null;
        }

        List<VAShape> oVAShapeList = new List<VAShape>();

        foreach (VAShape vaShape in VaShapes)
        {
            VA_SHAPE_TYPE_ENUM shapeType = vaShape.ShapeType;
            switch (shapeType)
            {
                case VA_SHAPE_TYPE_ENUM.RECTANGLE:

                case VA_SHAPE_TYPE_ENUM.POLYGON:

                case VA_SHAPE_TYPE_ENUM.CROSS_LINE:

                    if (vaShape.ActiveArea)
                    {
                        // A polygon needs Points, and a cross line needs all four of P1, P2,
                        // Arrow1 and Arrow2; a shape missing any of these is left out.
                        if (shapeType == VA_SHAPE_TYPE_ENUM.POLYGON && vaShape.Points == null)
                        {
                            // Inside a switch, continue moves the foreach on to the next shape.
                            continue;
                        }

                        if (shapeType == VA_SHAPE_TYPE_ENUM.CROSS_LINE && 
                            (vaShape.P1 == null || vaShape.P2 == null || vaShape.Arrow1 == null || vaShape.Arrow2 == null) )
                        {
                            continue;
                        }

                        // Handing out copies lets the caller change the shapes without altering
                        // this setting.
                        VAShape NewVaShape = new VAShape();
                        NewVaShape.CopyFrom(vaShape);
                        oVAShapeList.Add(NewVaShape);
                    }
                    break;
            }
        }
        return oVAShapeList;
    }

    /// <summary>
    /// True if any active shape, of any type, lists FACE_DETECTOR among its behaviors. Unlike the
    /// other queries, it does not check the shape type or the geometry.
    /// </summary>
    public bool IsEnableFaceDetection()
    {
        var oVAShapeList = this.VaShapes;
        
        if (oVAShapeList != null && oVAShapeList.Count > 0)
        {
            foreach (VAShape vaShape in oVAShapeList)
            {
                var behaviors = vaShape.Behaviors;

                if ( behaviors != null && vaShape.ActiveArea && behaviors.Contains(BEHAVIOR_ENUM.FACE_DETECTOR) )
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// True at the first active RECTANGLE, POLYGON or CROSS_LINE shape that has at least one
    /// behavior and complete geometry. An active shape with no behaviors does not count.
    /// </summary>
    public bool IsEnableImageProcessing()
    {
        List<VAShape> oVAShapeList = this.VaShapes;

        if (oVAShapeList == null)
        {
            return false;
        }
        
        foreach (VAShape vaShape in oVAShapeList)
        {
            VA_SHAPE_TYPE_ENUM shapeType = vaShape.ShapeType;
            
            switch (shapeType)
            {
                case VA_SHAPE_TYPE_ENUM.RECTANGLE:

                case VA_SHAPE_TYPE_ENUM.POLYGON:

                case VA_SHAPE_TYPE_ENUM.CROSS_LINE:

                    //Check trong list co bat detect hay ko
                    if (vaShape.ActiveArea)
                    {
                        List<BEHAVIOR_ENUM> behaviors = vaShape.Behaviors;

                        if (behaviors != null && behaviors.Count > 0)
                        {
                            shapeType = vaShape.ShapeType;
                            
                            if (shapeType == VA_SHAPE_TYPE_ENUM.POLYGON && vaShape.Points == null)
                            {
                                continue;
                            }

                            if (shapeType == VA_SHAPE_TYPE_ENUM.CROSS_LINE &&
                                (vaShape.P1 == null || vaShape.P2 == null || vaShape.Arrow1 == null || vaShape.Arrow2 == null))
                            {
                                continue;
                            }

                            //Bat 1 cai trong list la true la return true
                            return true;
                        }
                    }
                    break;
            }
        }

        return false;
    }

    //Bo sung kiem tra trong list xem co VA nao bat record Camera hay ko.
    public bool IsVaShapeEnableMotionRecord(int cameraId)
    {
        // Returns false outright when GlobalProvider.IsSupportImageProcessing is false. Otherwise
        // it applies the same filter as IsEnableImageProcessing and then checks per shape. For
        // example, take a shape with RecordCameraIds [3,7], EnableRecordCamera on and no
        // FACE_DETECTOR: cameraId 7 returns true, while cameraId 5 moves on to the next shape.
        if (GlobalProvider.IsSupportImageProcessing)
        {
            var oVAShapeList = this.VaShapes;

            if (oVAShapeList != null)
            {
                foreach (VAShape vaShape in oVAShapeList)
                {
                    VA_SHAPE_TYPE_ENUM shapeType = vaShape.ShapeType;

                    switch (shapeType)
                    {
                        case VA_SHAPE_TYPE_ENUM.RECTANGLE:

                        case VA_SHAPE_TYPE_ENUM.POLYGON:

                        case VA_SHAPE_TYPE_ENUM.CROSS_LINE:

                            if (vaShape.ActiveArea)
                            {
                                var behaviors = vaShape.Behaviors;

                                if (behaviors != null && behaviors.Count > 0)
                                {
                                    shapeType = vaShape.ShapeType;

                                    if (shapeType == VA_SHAPE_TYPE_ENUM.POLYGON && vaShape.Points == null)
                                    {
                                        continue;
                                    }


                                    if (shapeType == VA_SHAPE_TYPE_ENUM.CROSS_LINE &&
                                        (vaShape.P1 == null || vaShape.P2 == null || vaShape.Arrow1 == null || vaShape.Arrow2 == null))
                                    {
                                        continue;
                                    }


                                    // A face-detector shape returns true for any cameraId, without
                                    // looking at EnableRecordCamera or RecordCameraIds.
                                    if (vaShape.Behaviors.Contains(BEHAVIOR_ENUM.FACE_DETECTOR))
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        //Check chi tiet xem co recordCamera hay ko
                                        if (vaShape.EnableRecordCamera)
                                        {
                                            List<int> recordCameraIds = vaShape.RecordCameraIds;
                                            // A null id list with EnableRecordCamera on matches no
                                            // camera.
                                            if (recordCameraIds != null)
                                            {
                                                if (recordCameraIds.Contains(cameraId))
                                                {
                                                    return true;
                                                }
                                            } 
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }
        }
        
        return false;
    }
}

/// <summary>
/// A daily recording window as separate hour and minute values. The defaults, 0:00 to 23:59, cover
/// the whole day, and the values are not range-checked here.
/// </summary>
public class RecordSetting
{
    public bool EnableRecord = false;

    public Int16 RecordFromHour = 0;
    public Int16 RecordFromMinute = 0;

    public Int16 RecordToHour = 23;
    public Int16 RecordToMinute = 59;

    public void CopyFrom(RecordSetting recordSetting)
    {
        EnableRecord = recordSetting.EnableRecord;
        RecordFromHour = recordSetting.RecordFromHour;
        RecordFromMinute = recordSetting.RecordFromMinute;
        RecordToHour = recordSetting.RecordToHour;
        RecordToMinute = recordSetting.RecordToMinute;
    }

    /// <summary>
    /// Compares the same five fields that CopyFrom copies; a null recordSetting throws a
    /// NullReferenceException.
    /// </summary>
    public bool IsChanged(RecordSetting recordSetting)
    {
        return EnableRecord != recordSetting.EnableRecord
               || RecordFromHour != recordSetting.RecordFromHour
               || RecordFromMinute != recordSetting.RecordFromMinute
               || RecordToHour != recordSetting.RecordToHour
               || RecordToMinute != recordSetting.RecordToMinute;
    }
}
