/*
 * Keeps per-camera state for camera ids 0..99: playing and connected flags, resolution,
 * video-analytics settings and record settings. It also holds restart-time entries, export flags
 * and one shared image-processing shape. Every accessor on this state takes lockCS and
 * range-checks the id, returning false or null, or ignoring the write, when the id is outside
 * 0..99. Settings getters create a default object on first access and hand out the stored
 * instance, while setters copy the caller's values into it through CopyFrom. SetIsPlaying and
 * SetVASetting recount the playing cameras that have plate detection enabled, so the count can be
 * read without a scan.
 */
using System.Collections.Generic;
using System;
using GlobalUlti;

public class CameraProvider
{
	/// <summary>
	/// Valid ids run from 0 to 99; this value sizes every per-camera array below.
	/// </summary>
	private const int MaxCameraCount = 100;

	/// <summary>
	/// Guards all arrays, dictionaries, the shared shape field and the plate-detect count in this
	/// class.
	/// </summary>
	private object lockCS = new object();

	private bool[] isPlaying = new bool[MaxCameraCount];

	private bool[] isConnected = new bool[MaxCameraCount];

	private CameraResolution[] cameraResolutions = new CameraResolution[MaxCameraCount];

	private VASetting[] vaSettings = new VASetting[MaxCameraCount];

	private VAShape imProcessingSettingVAShape = null;

	private RecordSetting[] recordSettings = new RecordSetting[MaxCameraCount];

	/// <summary>
	/// Keyed by camera id; each entry is "areaId:" followed by the time and then "true" or "false",
	/// kept to one entry per area id.
	/// </summary>
	private Dictionary<int, List<string>> restartCameraTimes = new Dictionary<int, List<string>>();

    /// <summary>
    /// Export flags keyed by export id; an id that was never set reads as false.
    /// </summary>
    private Dictionary<string,bool> isExporting = new Dictionary<string, bool >();

	/// <summary>
	/// Created in the constructor and exposed for callers to lock on; these are separate from
	/// lockCS.
	/// </summary>
	public object vaDetectGlobalLock = null;
	public object vaAnalyticsLock = null;
	public object setDetectResultLock = null;
	/// <summary>
	/// Cached result of CalcTotalVAProcessingTime, refreshed only by SetIsPlaying and SetVASetting,
	/// so edits made directly on an object returned by GetVASetting count only after the next such
	/// call.
	/// </summary>
	private int totalCameraEnableDetectPlate = 0;
	private bool isPauseRender = false;

	/// <summary>
	/// Recounts from scratch while the caller holds lockCS. Example: cameras 0 and 3 are playing,
	/// camera 0 has EnablePlateDetect set and VAIndex 2, and camera 3 has VAIndex -1, so the count
	/// is 1.
	/// </summary>
	private void CalcTotalVAProcessingTime()
	{
		totalCameraEnableDetectPlate = 0;
		for(int idx = 0; idx < MaxCameraCount; idx++ )
		{
			if (isPlaying[idx] )
			{
				VASetting vaSetting = vaSettings[idx];
				if (vaSetting != null && vaSetting.EnablePlateDetect && vaSetting.VAIndex != -1)
				{
					totalCameraEnableDetectPlate++;
				}
			}
		}
	}


    public CameraProvider()
	{
		vaDetectGlobalLock = new Object();
		vaAnalyticsLock = new Object();
		setDetectResultLock = new Object();
		for (int i = 0; i < MaxCameraCount; i++)
		{
			isPlaying[i] = false;
			isConnected[i] = false;
			cameraResolutions[i] = null;
			vaSettings[i] = null;
			recordSettings[i] = null;
		}
	}

	public bool GetIsPlaying(int cameraId)
	{
		lock (lockCS)
		{
			if (cameraId < 0 || cameraId >= MaxCameraCount) { return false; }
			return isPlaying[cameraId];
		}


	}

	public void SetIsPlaying(int cameraId, bool value)
	{
		lock (lockCS)
		{
			if (cameraId < 0 || cameraId >= MaxCameraCount) { return; }
			isPlaying[cameraId] = value;
			CalcTotalVAProcessingTime();
		}
	}

	public bool GetIsConnected(int cameraId)
	{
		lock (lockCS)
		{
			if (cameraId < 0 || cameraId >= MaxCameraCount) { return false; }
			return isConnected[cameraId];
		}
	}

	public void SetIsConnected(int cameraId, bool value)
	{
		lock (lockCS)
		{
			if (cameraId < 0 || cameraId >= MaxCameraCount) { return; }
			isConnected[cameraId] = value;
		}
	}

	public CameraResolution GetResolution(int cameraId)
	{
		lock (lockCS)
		{
			if (cameraId < 0 || cameraId >= MaxCameraCount) { return null; }
			return cameraResolutions[cameraId];
		}
	}

	public void SetResolution(int cameraId, int width, int height)
	{
		lock (lockCS)
		{
			if (cameraId < 0 || cameraId >= MaxCameraCount) { return; }
			// Created lazily, so a camera has no resolution object until it is first set.
			if (cameraResolutions[cameraId] == null)
			{
				cameraResolutions[cameraId] = new CameraResolution();
			}
			cameraResolutions[cameraId].Width = width;
			cameraResolutions[cameraId].Height = height;
		}
	}

	public VASetting GetVASetting(int cameraId)
	{
		lock (lockCS)
		{
			if (cameraId < 0 || cameraId >= MaxCameraCount) { return null; }
			// Creates a default on first read, so any in-range id yields a non-null setting; the
			// returned object is the stored one, not a copy.
			if (vaSettings[cameraId] == null)
			{
				vaSettings[cameraId] = new VASetting();
			}
			return vaSettings[cameraId];
		}
	}

	public void SetVASetting(int cameraId, VASetting vaSetting)
	{
		lock (lockCS)
		{
			if (cameraId < 0 || cameraId >= MaxCameraCount) { return; }
			if (vaSettings[cameraId] == null)
			{
				vaSettings[cameraId] = new VASetting();
			}
			// Copies the values in rather than keeping the caller's object, so later changes to
			// the argument do not reach the stored setting.
			vaSettings[cameraId].CopyFrom(vaSetting);
			CalcTotalVAProcessingTime();
		}
	}


	public List<VAShape> GetImageProcessingVAShapes(int cameraId)
	{
		lock (lockCS)
		{
			if (cameraId < 0 || cameraId >= MaxCameraCount) { return null; }
			VASetting vaSetting = vaSettings[cameraId];
			// Unlike GetVASetting, no default is created here; a camera whose setting was never
			// read or set returns null.
			if (vaSetting == null) { return null; }
			List<VAShape> ret = vaSetting.GetImageProcessingVAShapes();
			return ret;
		}
	
	}

	public void SetImageProcessingSettingVAShapes(VAShape vaShape)
	{
		lock (lockCS)
		{
			// Stores a fresh copy, so the caller's shape object is never kept.
			VAShape newVAShape = new VAShape();
			imProcessingSettingVAShape = newVAShape;
			newVAShape.CopyFrom(vaShape);
		}
	}

	public List<VAShape> GetImageProcessingSettingVAShapes()
	{
		lock (lockCS)
		{
			VAShape tmpImProccessingSettingVAShape = imProcessingSettingVAShape;
			if (tmpImProccessingSettingVAShape == null) { return null; }
            // Each read marks the stored shape as an active area with an empty behavior list; the
            // returned list holds that stored instance itself.
            tmpImProccessingSettingVAShape.ActiveArea = true;
            imProcessingSettingVAShape.Behaviors = new List<BEHAVIOR_ENUM>();
            List<VAShape> ret = new List<VAShape>();
			ret.Add(imProcessingSettingVAShape);
			return ret;
		}
	}

	public RecordSetting GetRecordSetting(int cameraId)
	{
		lock (lockCS)
		{
			if (cameraId < 0 || cameraId >= MaxCameraCount) { return null; }
			// Same lazy-default pattern as GetVASetting, so in-range ids always yield the stored
			// record setting.
			if (recordSettings[cameraId] == null)
			{
				recordSettings[cameraId] = new RecordSetting();
			}
			return recordSettings[cameraId];
		}
	}

	public void SetRecordSetting(int cameraId, RecordSetting recordSetting)
	{
		lock (lockCS)
		{
			if (cameraId < 0 || cameraId >= MaxCameraCount) { return; }
			if (recordSettings[cameraId] == null)
			{
				recordSettings[cameraId] = new RecordSetting();
			}
			recordSettings[cameraId].CopyFrom(recordSetting);
		}
	}

	public VAShape GetVAProcessingRect(int cameraId)
	{
		// The search runs outside lockCS once GetVASetting returns, reading the shape list
		// directly from the stored setting.
		VASetting vaSetting = GetVASetting(cameraId);
		if (vaSetting != null) {
			List<VAShape> vaShapes = vaSetting.VaShapes;
			if (vaShapes != null && vaShapes.Count > 0)
			{
				foreach (VAShape vaShape in vaSetting.VaShapes)
				{
					// Picks the first rectangle that is either not an active area or carries no
					// behaviors; for example, a rectangle with ActiveArea true and one behavior is
					// skipped.
					if (vaShape.ShapeType == VA_SHAPE_TYPE_ENUM.RECTANGLE
						&& (!vaShape.ActiveArea || vaShape.Behaviors == null
						|| vaShape.Behaviors.Count == 0))
					{
						return vaShape;
					}
				}
			}
		}
		return null;
	}

	public VAShape GetVAShapeById(int cameraId, long vaShapeId)
	{
		VASetting vaSetting = GetVASetting(cameraId);
		if (vaSetting != null) 
		{
			List<VAShape> vaShapes = vaSetting.VaShapes;
			if (vaShapes != null && vaShapes.Count > 0)
			{
				foreach (VAShape vaShape in vaSetting.VaShapes)
				{
					// Returns the first shape whose Id matches; null when none match or the camera
					// id is out of range.
					if (vaShape.Id == vaShapeId)
					{
						return vaShape;
					}
				}
			}
		}
		return null;

	}
	public int GetTotalCameraEnableDetectPlate()
	{
		lock (lockCS)
		{
			return totalCameraEnableDetectPlate;
		}
	}

	public int GetCameraVAIndex(int cameraId)
	{
		VASetting vaSetting = GetVASetting(cameraId);
		// -1 only for an out-of-range id; otherwise this is the VAIndex of the stored or newly
		// created setting.
		if (vaSetting == null) { return -1; }
		return vaSetting.VAIndex;
	}

	/// <summary>
	/// With isAdd true, replaces the area's existing entry; with isAdd false, removes one area's
	/// entry, or every entry for the camera when areaId is null.
	/// </summary>
	public void UpdateRestartCameraTimes(int cameraId, string areaId, string time, bool isRunning, bool isAdd)
	{
        lock(lockCS)
        {
            if(isAdd)
            {
                if (!restartCameraTimes.ContainsKey(cameraId))
                {
                    restartCameraTimes.Add(cameraId, new List<string>());
                }
                int foundIndex = 0;
                foreach (string areaIdTime in restartCameraTimes[cameraId])
                {
                    // Matching on "areaId:" keeps "A1" from matching "A10:..."; the break right
                    // after RemoveAt stops the enumerator from advancing over the changed list.
                    if (areaIdTime.StartsWith(areaId + ":"))
                    {
                        if (foundIndex != -1)
                        {
                            restartCameraTimes[cameraId].RemoveAt(foundIndex);
                        }
                        break;
                    }
                    foundIndex++;
                    
                }
                string isRunStr = "false";
                if (isRunning)
                {
                    isRunStr = "true";
                }

                // Example: areaId "A1", time "08:30" and isRunning true give "A1:08:30true", with
                // no separator between the time and the flag.
                restartCameraTimes[cameraId].Add(areaId + ":" + time + isRunStr);
            }
            else
            {
                if (restartCameraTimes.ContainsKey(cameraId))
                {
                    if (areaId == null)
                    {
                        restartCameraTimes.Remove(cameraId);
                    }
                    else
                    {
                        int foundIndex = 0;
                        foreach (string areaIdTime in restartCameraTimes[cameraId])
                        {
                            if (areaIdTime.StartsWith(areaId + ":"))
                            {
                                if (foundIndex != -1)
                                {
                                    restartCameraTimes[cameraId].RemoveAt(foundIndex);
                                }
                                break;
                            }
                            foundIndex++;
                        }
                        // Drops the camera key once its last area entry is gone.
                        if (restartCameraTimes[cameraId].Count == 0)
                        {
                            restartCameraTimes.Remove(cameraId);
                        }
                    }
                    
                }
            }
        }
          
	}

    public unsafe bool GetIsExporting(sbyte* exportId)
    {
        lock (lockCS)
        {
            int tmpValue = 0;
            // Reads a null-terminated 8-bit string from native memory to use as the dictionary
            // key.
            string exportIdStr = new string(exportId);
            if (isExporting.ContainsKey(exportIdStr) && isExporting[exportIdStr])
            {
                tmpValue = 1;
            }
            byte ret = (byte)tmpValue;
            return ret != 0;
        }

    }

    public bool GetIsExporting(string exportId)
    {
        lock (lockCS)
        {
            int tmpValue = 0;
            if (isExporting.ContainsKey(exportId) && isExporting[exportId])
            {
                tmpValue = 1;
            }
            byte ret = (byte)tmpValue;
            return ret != 0;
        }

    }

    /// <summary>
    /// Adds the id on first use and overwrites it afterwards; entries are never removed here.
    /// </summary>
    public void SetIsExporting(String exportId, bool value)
    {
        lock (lockCS)
        {
            if (isExporting.ContainsKey(exportId))
            {
                isExporting[exportId] = value;
            }
            else
            {
                isExporting.Add(exportId, value);
            }
        }

    }

}
