/*
 * Writes a comma-separated text log, and XML snapshots of the tree settings, to files named from
 * filename. StartLogging writes a header chosen by LoggingModel's checkboxes, creates a new queue
 * and starts a background thread running HandleLogQueue. That thread takes the string arrays that
 * other code adds to log_msgs and hands them in batches to LogMessages, which appends them to
 * filename.txt. AddXMLTree is separate and saves the current settings alongside the log.
 */
using ButtonsModule;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using TempBackEnd;
using TreeSettingsModule;
using TreeSettingsModule.Views;
using XYModule;

namespace CTManagerModule
{
    class Logging
    {

        public bool startloggingwithstreaming { get; set; }
        public bool islogging { get; set; }

        /// <summary>
        /// StartLogging replaces this with a fresh collection for each session. HandleLogQueue
        /// consumes whichever collection the field holds when its enumeration begins.
        /// </summary>
        public BlockingCollection<string[]> log_msgs = new BlockingCollection<string[]>();
        
        
        public Thread log_thread;


        /// <summary>
        /// Base path without an extension. StartLogging and LogMessages append to filename plus
        /// .txt, and AddXMLTree writes filename plus .xml or a numbered variant, so this must be
        /// set before any of them run.
        /// </summary>
        public string filename;
        
        /// <summary>
        /// Suffix for the numbered XML snapshots. It is incremented before use, so the first
        /// numbered file gets _2. It is never reset here.
        /// </summary>
        public int xmlcounter = 1;

        /// <summary>
        /// Header example: with only LogXY and LogEvents checked, the header is Date,Time,X Value,Y
        /// Value,Events(hex), because every name, including the last, is followed by a comma. The
        /// header is written between two newlines, so an existing file gets a fresh line before the
        /// new session starts.
        /// </summary>
        public void StartLogging()
        {
            List<string> All = new List<string>();

            All.Add("Date");
            All.Add("Time");

            if (LoggingModel.loggingModel.LogCH0ACF) { All.Add("CH0"); };
            if (LoggingModel.loggingModel.LogCH1ACF) { All.Add("CH1"); };
            if (LoggingModel.loggingModel.LogCH2ACF) { All.Add("CH2"); };
            if (LoggingModel.loggingModel.LogCH3ACF) { All.Add("CH3"); };
            if (LoggingModel.loggingModel.LogCH4ACF) { All.Add("CH4"); };
            if (LoggingModel.loggingModel.LogCH5ACF) { All.Add("CH5"); };
            if (LoggingModel.loggingModel.LogCH6ACF) { All.Add("CH6"); };
            if (LoggingModel.loggingModel.LogCH0LTA) {All.Add("CH0_LTA");};
            if (LoggingModel.loggingModel.LogCH1LTA) { All.Add("CH1_LTA"); };
            if (LoggingModel.loggingModel.LogCH2LTA) { All.Add("CH2_LTA"); };
            if (LoggingModel.loggingModel.LogCH3LTA) { All.Add("CH3_LTA"); };
            if (LoggingModel.loggingModel.LogCH4LTA) { All.Add("CH4_LTA"); };
            if (LoggingModel.loggingModel.LogCH5LTA) { All.Add("CH5_LTA"); };
            if (LoggingModel.loggingModel.LogCH6LTA) { All.Add("CH6_LTA"); };
            if (LoggingModel.loggingModel.LogXY) { All.Add("X Value");All.Add("Y Value"); };
            if (LoggingModel.loggingModel.LogSystemFlags) { All.Add("System Flags(hex)");};
            if (LoggingModel.loggingModel.LogEvents) { All.Add("Events(hex)");};
            if (LoggingModel.loggingModel.LogTrackpadFlags) {All.Add("Trackpad Flags(hex)");};
            if (LoggingModel.loggingModel.LogProx0) { All.Add("ProxChannel0(hex)");};
            if (LoggingModel.loggingModel.LogTouch) { All.Add("Touch Channels(hex) ");};



            StringBuilder sb = new StringBuilder();
                foreach(string param in All)
                {
                    sb.Append(param);
                    sb.Append(",");
                }

            // The new queue must be in place before the thread starts, since HandleLogQueue binds
            // to whatever log_msgs holds when it begins enumerating.
            log_msgs = new BlockingCollection<string[]>();
            LoggingModel.loggingModel.LogSelectEnabled = false;
            File.AppendAllText(filename+".txt", Environment.NewLine);
            File.AppendAllText(filename+".txt", sb.ToString());
            File.AppendAllText(filename+".txt", Environment.NewLine);

            log_thread = new Thread(() =>
            {
                HandleLogQueue();
            });
            // Made a background thread so that, while it blocks in GetConsumingEnumerable waiting
            // for rows, it does not keep the process alive at exit.
            log_thread.IsBackground = true;
            log_thread.Start();


            
        }

        /// <summary>
        /// Stamps the settings with the current time plus 100 ms, then serializes them. The first
        /// call writes filename.xml. While that file exists, later calls write filename_2.xml,
        /// filename_3.xml and so on; the counter only grows, so numbered files from one run get
        /// distinct names.
        /// </summary>
        public void AddXMLTree()
        {
            
            TreeSettingsModel settingsmodel = TreeSettingsView.settings;
            DateTime time = System.DateTime.Now;
            time = time.AddMilliseconds(100);
            // The stamp is stored on the shared settings object itself, so it is part of what gets
            // serialized.
            settingsmodel.TimeStamp = time.ToString("yyyy.MM.dd,HH:mm:ss.fff");
            if (File.Exists(filename+".xml"))
            {
                xmlcounter++;
                System.Xml.Serialization.XmlSerializer writer = new System.Xml.Serialization.XmlSerializer(typeof(TreeSettingsModel));
                System.IO.TextWriter file = new System.IO.StreamWriter(filename+"_"+xmlcounter+".xml");
                writer.Serialize(file, TreeSettingsView.settings);
                file.Close();
            }
            else
            {
                System.Xml.Serialization.XmlSerializer writer = new System.Xml.Serialization.XmlSerializer(typeof(TreeSettingsModel));
                System.IO.TextWriter file = new System.IO.StreamWriter(filename+".xml");
                writer.Serialize(file, TreeSettingsView.settings);
                file.Close();

            }

        }

        /// <summary>
        /// Writes rows in batches of up to ten: a batch is written at the tenth row or as soon as no
        /// more rows are waiting. The loop ends once log_msgs is marked complete and empty.
        /// </summary>
        public void HandleLogQueue()
        {
            int counter= 0;
            List<string[]> messages = new List<string[]>();

            foreach (string[] msg in log_msgs.GetConsumingEnumerable())
            {
                counter++;

                messages.Add(msg);

                // Example: 25 rows queued before the thread catches up are written as batches of
                // 10, 10 and 5. Rows that arrive one at a time find Count at 0 and are each
                // written at once.
                if (counter == 10 || log_msgs.Count == 0)
                {
                    LogMessages(messages);
                    // The list is reused for the next batch. This works because LogMessages has
                    // finished writing synchronously before the list is cleared.
                    messages.Clear();
                    counter = 0;
                }

            }

        }

        /// <summary>
        /// Opens, appends to and closes filename.txt once per field and once per row end. Each
        /// field is followed by a comma, so rows end with a trailing comma just as the header does.
        /// </summary>
        public void LogMessages(List<string[]> lines)
        {
          
            foreach (string[] logmessage in lines)
            {
                foreach (string str in logmessage)
                {
                      File.AppendAllText(filename+".txt", str + ",");
                }

                File.AppendAllText(filename+".txt", Environment.NewLine);
                }


        }

        public static Logging log = new Logging();
    }
}
