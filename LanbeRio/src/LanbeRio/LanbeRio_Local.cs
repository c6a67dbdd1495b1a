/*
 * Plain data holders for plate recognition results, recording and export outcomes, playback
 * position, export parameters and plate rectangles, with no logic beyond defaults, a copy method
 * and a text form.
 */
using System;
using System.Collections.Generic;

namespace LanbeRio
{
	public class RecognitionResultFromOtherServer
	{
		public RecognitionResultFromOtherServer()
		{
			licensePlateNumber = null;
			confidence = 0.0f;
			// A vaIndex of -1 and px/py of -1 mark values not yet filled in.
			vaIndex = -1;
			detectedSessionId = 0;
			detectedMatIndex = 0;
			detectionIndex = 0;
			plateIndex = 0;
			score3 = 0;
			isLowConf = false;
			notFoundPlate = false;
			px = -1;
			py = -1;
		}

		public string licensePlateNumber;
		public float confidence;
		public int vaIndex;
		public int detectedSessionId;
		public int detectedMatIndex;
		public int detectionIndex;
		public int plateIndex;
		public int score3;
		public bool isLowConf;
		public bool notFoundPlate;
		public short px;
		public short py;
	}

	public class RecordCameraResult
	{
		/// <summary>
		/// listTime is not set here and stays null until a caller assigns it.
		/// </summary>
		public RecordCameraResult() { startSec = 0; endSec = 0; totalFileSize = 0; writeOK = true; }

		public int startSec;
		public int endSec;
		public int totalFileSize;
		public bool writeOK;
		public List<Tuple<int, int>> listTime;
	}

	public class ExportVideoResult
	{
		public ExportVideoResult() { ErrMessage = ""; IsSuccess = false; }

		public string ErrMessage;
		public bool IsSuccess;
	}

	public class PlaybackCameraInfoCS
	{
		public int playbackTimeSeconds = 0;
		public float speed = 0.0f;
		public bool isNeedSeekgFrame = false;
		public string recordPath = null;

		/// <summary>
		/// Copies all four fields into a new object, so changing the clone leaves this one
		/// unchanged.
		/// </summary>
		public PlaybackCameraInfoCS Clone()
		{
			PlaybackCameraInfoCS playbackCameraInfo = new PlaybackCameraInfoCS();
			playbackCameraInfo.isNeedSeekgFrame = isNeedSeekgFrame;
			playbackCameraInfo.playbackTimeSeconds = playbackTimeSeconds;
			playbackCameraInfo.recordPath = recordPath;
			playbackCameraInfo.speed = speed;
			return playbackCameraInfo;
		}
	}

	public class ExportVideoInfoCS
	{
		public int Width = 0;
		public int Height = 0;
		public int FPS = 0;
		public int BitRate = 0;
		public int TimeStartSeconds = 0;
		public int TimeEndSeconds = 0;
		public int TimeEndDay = 0;
		public string ExportId = null;
		public List<string> ExportPathList = null;
		public string OutputVideoPath = null;
	}


	public class PlateRect
	{
		public PlateRect(short x, short y, short width, short height)
		{
			X = 0; Y = 0; Width = 0; Height = 0;
			this.X = x;
			this.Y = y;
			this.Width = width;
			this.Height = height;
		}
		public PlateRect() { X = 0; Y = 0; Width = 0; Height = 0; }
		/// <summary>
		/// Joins the four fields with ", "; for example X 10, Y 20, Width 30 and Height 40 give
		/// "10, 20, 30, 40".
		/// </summary>
		public string toString()
		{
			string st = ", ";
			string retStr = X + st + Y + st + Width + st + Height;
			return retStr;
		}

		public short X;
		public short Y;
		public short Width;
		public short Height;
	}
}
