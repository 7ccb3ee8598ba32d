using Microsoft.VisualBasic;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace DorteRen.My
{
    [EditorBrowsable(EditorBrowsableState.Advanced), GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class MySettings : ApplicationSettingsBase
    {
        private static bool addedHandler;
        private static object addedHandlerLockObject;
        private static MySettings defaultInstance;

        static MySettings()
        {
            MySettings.addedHandler = false;
            MySettings.addedHandlerLockObject = new object();
            MySettings.defaultInstance = (MySettings)SettingsBase.Synchronized(new MySettings());
        }

        [DebuggerNonUserCode]
        public MySettings()
        {
        }

        [DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Advanced)]
        private static void AutoSaveSettings(object sender, EventArgs e)
        {
            if (MyProject.Application.SaveMySettingsOnExit)
            {
                MySettingsProperty.Settings.Save();
            }
        }

        public static MySettings Default
        {
            get
            {
                if (!MySettings.addedHandler)
                {
                    lock (MySettings.addedHandlerLockObject)
                    {
                        if (!MySettings.addedHandler)
                        {
                            MyProject.Application.Shutdown += new Microsoft.VisualBasic.ApplicationServices.ShutdownEventHandler(MySettings.AutoSaveSettings);
                            MySettings.addedHandler = true;
                        }
                    }
                }
                return MySettings.defaultInstance;
            }
        }
    }
}
