/*
 * Writes timestamped warning and error lines to one log file under the launch log path, and also
 * passes them to LogSocket and, for errors, the Unity console. Init opens the file through
 * InitSystem. TraceFile writes through the shared StreamWriter, which is null until Init runs and
 * again after Clear, so calls outside that window add nothing to the file. LogWarning and LogError
 * build their text with StringBuilderContent and drop a message identical to the previous one of
 * the same level. Otherwise they pass it to TraceFile and LogSocket.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Civilization.Lanuch.Utils;

namespace Civilization.Launch.Helpers
{
    public static class LogHelper
    {
        private static StreamWriter mStreamWtiter = null;
        private static FileStream mfstream = null;
        /// <summary>
        /// Line limit used by TraceFile before it rewinds the file. The 512 here is replaced by
        /// InitSystem, which Init calls with 1024.
        /// </summary>
        private static int miMaxLogLines = 512;
        /// <summary>
        /// Lines written since the file was opened or last rewound to its start.
        /// </summary>
        private static int miCurLogLines = 0;
        /// <summary>
        /// Level prefixes chosen by the iType passed to StringBuilderCurrTime; strInfo4 closes the
        /// bracket after the timestamp.
        /// </summary>
        private static string strInfo1 = "[Info ";
        private static string strInfo2 = "[Warn ";
        private static string strInfo3 = "[Error ";
        private static string strInfo4 = "]";
        private static string strTimeFlag = "MM-dd HH:mm:ss";

        //防止重复创建对象
        private static StringBuilder sb2 = new StringBuilder();

        private static string GetLogFile()
        {
            return LaunchInfo.LogPath() + "/System.Log";
        }

        public static void Init()
        {
            // Keeps up to 1024 lines before TraceFile rewinds to the start of the file.
            InitSystem(GetLogFile(),1024);
        }

        public static void Clear()
        {
            mstrLastErrorContent = string.Empty;
            // Init must have run first, because mfstream is used here without a null check.
            // Setting mStreamWtiter to null makes later TraceFile calls return at once.
            mfstream.Close();
            mfstream = null;
            mStreamWtiter = null;
        }

        /// <summary>
        /// Each run starts a fresh file: an existing file is deleted and the file is made with
        /// CreateNew. If that throws, Create opens it anyway and truncates any content.
        /// FileShare.ReadWrite lets others open the file while it is held.
        /// </summary>
        private static void InitSystem(string strFileName,int iLogLines = 512)
        {
            mstrLastWarningContent = string.Empty;
            mstrLastErrorContent = string.Empty;
            miMaxLogLines = iLogLines;
            try
            {
                if (File.Exists(strFileName))
                {
                    File.Delete(strFileName);
                }

                mfstream = new FileStream(strFileName, FileMode.CreateNew, FileAccess.Write, FileShare.ReadWrite);
                mStreamWtiter = new StreamWriter(mfstream);
            }
            catch (System.Exception e)
            {
                mfstream = new FileStream(strFileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                mStreamWtiter = new StreamWriter(mfstream);
            }
        }


        /// <summary>
        /// Builds the line prefix: iType 1 gives "[Warn " plus the time in MM-dd HH:mm:ss plus "]".
        /// 0 means Info, 1 Warn, and any other value, negatives included, Error. sb2 is cleared and
        /// reused on each call.
        /// </summary>
        private static string StringBuilderCurrTime(int iType)
        {
            if (sb2 == null)
            {
                return string.Empty;
            }

            if (sb2.Length > 0)
            {
                sb2.Remove(0, sb2.Length);
            }

            if (iType == 0)
            {
                sb2.Append(strInfo1);
            }
            else if (iType == 1)
            {
                sb2.Append(strInfo2);
            }
            else
            {
                sb2.Append(strInfo3);
            }
            sb2.Append(System.DateTime.Now.ToString(strTimeFlag));
            sb2.Append(strInfo4);
            return sb2.ToString(0, sb2.Length);
        }
        

        /// <summary>
        /// Writes the prefix and the message as one line and flushes at once. Write errors are
        /// swallowed, so logging never throws to the caller.
        /// </summary>
        public static void TraceFile(int iType, string str)
        {
            if (mStreamWtiter == null)
            {
                return;
            }
            try
            {
                string strCurrTime = StringBuilderCurrTime(iType);
                mStreamWtiter.Write(strCurrTime);
                mStreamWtiter.WriteLine(str);
                mStreamWtiter.Flush();
            }
            catch (IOException IOE)
            {
            }
            catch (System.Exception e)
            {

            }

            try
            {
                // The counter is incremented after the test. With a limit of 1024 the test first
                // passes on the 1026th line (counter 1025). The stream is then rewound and the
                // counter reset to 0, so later lines overwrite the file from its start.
                if (miCurLogLines++ > miMaxLogLines)
                {
                    if (mfstream != null)
                    {
                        mfstream.Seek(0, SeekOrigin.Begin);
                    }
                    miCurLogLines = 0;
                }
            }
            catch (System.Exception e)
            {

            }
        }

        private static string mstrLastWarningContent = string.Empty;
        private static string mstrLastErrorContent = string.Empty;
        /// <summary>
        /// Returns true when the message should be dropped: empty text, or the same text as the
        /// last one logged at that level. Only an immediate repeat is dropped: A, B, A writes all
        /// three.
        /// </summary>
        private static bool CompareHistory(string strLastContent, string strContent)
        {
            if (string.IsNullOrEmpty(strContent) || strLastContent.Equals(strContent))
            {
                return true;
            }
            return false;
        }

        public static void Log(params object[] args)
        {
        }


        public static void LogWarning(params object[] args)
        {
            string strContent = StringBuilderContent(args);
            if (CompareHistory(mstrLastWarningContent, strContent))
            {
                return;
            }
            mstrLastWarningContent = strContent;

            // Level 1 marks warnings in the file; LogSocket gets its own full-date timestamp.
            TraceFile(1, strContent);
            LogSocket.Send(1, System.DateTime.Now.ToString("yyyy/MM/dd-HH:mm:ss"), strContent);
        }

        public static void LogError(params object[] args)
        {
            string strContent = StringBuilderContent(args);
            if (CompareHistory(mstrLastErrorContent, strContent))
            {
                return;
            }           
            mstrLastErrorContent = strContent;

            TraceFile(2, strContent);
            // Errors, unlike warnings, also go to the Unity console.
            Debug.LogError(strContent);
            LogSocket.Send(2, System.DateTime.Now.ToString("yyyy/MM/dd-HH:mm:ss"), strContent);
        }


        private static StringBuilder sb3 = new StringBuilder();
        /// <summary>
        /// Joins args with no separator: ("x=", 3, "!") gives "x=3!", and null elements add
        /// nothing. sb3 is cleared and reused on each call.
        /// </summary>
        private static string StringBuilderContent(object[] args)
        {
            if(sb3 == null)
            {
                return string.Empty;
            }

            if (sb3.Length > 0)
            {
                sb3.Remove(0, sb3.Length);
            }
            int forCount = args.Length;
            for (int i = 0; i < forCount; ++i)
            {
                sb3.Append(args[i]);
            }

            return sb3.ToString(0, sb3.Length);
        }

    }

}
