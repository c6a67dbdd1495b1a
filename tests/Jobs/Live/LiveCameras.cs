/*
 * Helpers shared by the live-view tests. Each instance owns a temporary folder, creates FILE
 * cameras whose source is a subfolder of that folder, and records every event CSWrapperClass
 * raises while the instance lives. Static helpers read private fields and call private methods by
 * reflection, read a channel's message label, and answer modal message boxes from a timer. Dispose
 * undoes the instance in order: it stops listening for events, closes all multi-screen view
 * windows, deletes the cameras it added, lets pending messages run, and then removes the folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using ObdeNix.ALPR.UserControls.Base;
using ObdeNix.ALPR.UserControls.Models;
using ObdeNix.ALPR.UserControls.ViewModels.Setting;
using ObdeNix.ALPR.UserControls.Views.Common;

namespace Tests.Jobs.Live
{
    /// <summary>
    /// FILE cameras made for a live-view test in a temporary folder, the messages the program's
    /// dispatcher raises for them, and reads of a channel's private controls.
    /// </summary>
    public sealed class LiveCameras : IDisposable
    {
        /// <summary>
        /// Ids of the cameras Add inserted; Dispose deletes them again.
        /// </summary>
        private readonly List<int> _cameraIds = new List<int>();
        /// <summary>
        /// Every event seen since construction. CatchEvent and HasEvent both lock this list, so
        /// adding and reading never overlap.
        /// </summary>
        private readonly List<WrapperEventArgs> _events = new List<WrapperEventArgs>();

        /// <summary>
        /// Each folder is "live-" plus a 32-digit hex GUID, so separate instances do not share a
        /// folder.
        /// </summary>
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "live-" + Guid.NewGuid().ToString("N"));

        public LiveCameras()
        {
            Directory.CreateDirectory(Folder);
            CSWrapperClass.CatchEvent += CatchEvent;
        }

        private void CatchEvent(object sender, WrapperEventArgs e)
        {
            lock (_events)
            {
                _events.Add(e);
            }
        }

        /// <summary>
        /// True if a recorded event has _param3 equal to the camera id and the given message. When
        /// param1 is given, it must also equal _param1 by Equals, so a boxed int matches another
        /// boxed int of the same value.
        /// </summary>
        public bool HasEvent(int cameraId, CS_MSG_ENUM msg, object param1 = null)
        {
            lock (_events)
            {
                return _events.Exists(e => e._param3 == cameraId && e._msg == msg && (param1 == null || param1.Equals(e._param1)));
            }
        }

        /// <summary>
        /// A FILE camera added through the camera settings, named after name and this run; its
        /// source folder holds one image of the given size, or does not exist when width is 0.
        /// </summary>
        public Camera Add(string name, int width = 64, int height = 48, bool isSupportPTZ = false)
        {
            string source = Path.Combine(Folder, name);
            // A width of 0 skips creating the folder and the image, so the camera's IpDomain
            // points at a path that does not exist.
            if (width > 0)
            {
                Directory.CreateDirectory(source);
                using (Bitmap bitmap = new Bitmap(width, height))
                {
                    bitmap.Save(Path.Combine(source, "1.png"), ImageFormat.Png);
                }
            }
            // The name gets the last six characters of Folder, which are the end of the GUID, so
            // "gate" becomes, for example, "gate3f9a1c". Cameras from different instances
            // therefore get different names.
            Camera camera = new Camera { CameraName = name + Folder.Substring(Folder.Length - 6), CameraType = CAMERA_TYPE_ENUM.FILE, IpDomain = source, IsSupportPTZ = isSupportPTZ };
            CameraSettingViewModel.Instance.InsertCamera(camera);
            // The id is read after InsertCamera, which is expected to have assigned it.
            _cameraIds.Add(camera.Id);
            return camera;
        }

        public static T Field<T>(object target, string name)
        {
            Type type = target.GetType();
            // GetField does not return private fields declared on a base class, so the search
            // climbs BaseType until it finds the field or runs past the top of the hierarchy. The
            // cast throws InvalidCastException if the field holds another type.
            while (type != null)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(target);
                }
                type = type.BaseType;
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        public static object Call(object target, string name, params object[] args)
        {
            Type type = target.GetType();
            while (type != null)
            {
                // DeclaredOnly keeps each level to its own methods. A method matches by name and
                // argument count only, not by argument types, and the first match is invoked.
                // Exceptions thrown inside it arrive wrapped in TargetInvocationException.
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == name && method.GetParameters().Length == args.Length)
                    {
                        return method.Invoke(target, args);
                    }
                }
                type = type.BaseType;
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }

        public static string Message(Channel channel)
        {
            // Text of the channel's private message label.
            return Field<System.Windows.Forms.Label>(channel, "_msgLabel").Text;
        }

        /// <summary>
        /// Answers the next message box the program shows (it is modal, so a timer on the message
        /// loop picks it up).
        /// </summary>
        public static void AnswerNextMessageBox(System.Windows.Forms.DialogResult answer)
        {
            // Polls every 100 ms until a form whose type name is MessageBoxForm is open. Setting
            // DialogResult on a modal form closes it and hands that result to the code that showed
            // it. The timer stops and disposes itself at the first match, so one call answers one
            // box.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        timer.Stop();
                        timer.Dispose();
                        form.DialogResult = answer;
                        return;
                    }
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            CSWrapperClass.CatchEvent -= CatchEvent;
            // ToArray takes a copy first, because closing a window removes it from the view
            // model's list.
            foreach (var view in ObdeNix.ALPR.UserControls.ViewModels.ALPR.ALPRViewModel.Instance.GetMultiScreenViewUserControls().ToArray())
            {
                ((System.Windows.Forms.Form)view.Dialog).Close();
            }
            foreach (int id in _cameraIds)
            {
                CameraSettingViewModel.Instance.DeleteCamera(id);
            }
            // The condition is never true, so only the limit of 300 ends the wait. This lets the
            // messages raised by the closes and deletes be handled before the folder is removed.
            Program.ProgramFixture.Pump(() => false, 300);
            try
            {
                // If a file is still held open, the IOException is caught and the folder is left
                // in place.
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
