/*
 * Owns the HID connection and matches each sent command to its reply. The constructor opens the
 * device into the static stream and starts a background thread that reads 36-byte reports. Each
 * report goes into read_queue, and also into receive_queue unless byte 1 is 0x0F. SendReceive
 * writes a 66-byte report tagged with the current message ID, polls receive_queue until a reply
 * carrying that ID in byte 2 appears, and then Receive takes it out. The ID advances only when a
 * match is received, so each Send must be followed by its Receive before the next Send.
 */
using System;
using System.Collections.Generic;
using HidSharp;

namespace TempBackEnd
{
    public class USBHID
    {

        private static List<HidDevice> azDevices = new List<HidDevice>();
        private static int counter = 0;
        private static int ctCounter = 0;
        /// <summary>
        /// Static, so every instance shares one stream, and constructing another instance replaces
        /// it for all of them.
        /// </summary>
        public static HidStream stream;
        public HidDevice dev;
        private byte reportID;
        private HidDeviceLoader loader = new HidDeviceLoader();
        /// <summary>
        /// Starts at 1 and wraps from 255 to 0, so 0 is used only after the first wrap.
        /// </summary>
        private byte messageID = 0x01;
        /// <summary>
        /// volatile applies to the array reference, not to the elements. The listener overwrites
        /// this buffer with each report it reads.
        /// </summary>
        public volatile byte[] buffer = new byte[36];
        public volatile byte[] received_buffer = new byte[36];
        public System.Threading.Thread threadtest;
        public string filename;
        public bool life_indicator=true;

        /// <summary>
        /// read_queue receives every report, including the 0x0F reports that receive_queue skips.
        /// </summary>
        public System.Collections.Concurrent.BlockingCollection<byte[]> read_queue = new System.Collections.Concurrent.BlockingCollection<byte[]>();
        public System.Collections.Concurrent.BlockingCollection<byte[]> stream_queue = new System.Collections.Concurrent.BlockingCollection<byte[]>();
        public System.Collections.Concurrent.BlockingCollection<byte[]> error_queue = new System.Collections.Concurrent.BlockingCollection<byte[]>();
        public System.Collections.Concurrent.BlockingCollection<byte[]> receive_queue = new System.Collections.Concurrent.BlockingCollection<byte[]>();

        public USBHID(HidDevice device)
        {
            this.dev = device;
            // On failure, an IOException is thrown to the caller.
            if (!dev.TryOpen(out stream))
            {
                Console.WriteLine("Failed to open device.");
                throw new System.IO.IOException("Failed to open device.");
            }
            // The thread is stored on the shared TempBackEnd instance. It marks itself as a
            // background thread, so it does not keep the process alive.
            TempBackEnd.Instance.USBListenThread = new System.Threading.Thread(() =>
            {
                System.Threading.Thread.CurrentThread.IsBackground = true;
                USBListen(read_queue);
            }
            );
            TempBackEnd.Instance.USBListenThread.Start();
        }


        public static void printArray(byte[] ba)
        {
            foreach (byte b in ba)
            {
                Console.Write("{0:X} ", b);
            }
        }

        public bool Send(byte[] sendArray)
        {
            // Byte 0 holds reportID, which nothing here assigns, so it stays 0. Byte 1 holds the
            // message ID, and the command starts at byte 2, leaving room for 64 command bytes.
            byte[] buffer = new byte[66];
            sendArray.CopyTo(buffer, 2);
            buffer[0] = reportID;
            buffer[1] = messageID;
            try
            {
                // Send the command
                stream.Write(buffer);
            }
            catch (System.IO.IOException)
            {
                // A write failure is only printed; true is still returned, and the following wait
                // in SendReceive times out instead.
                Console.WriteLine("Device disconnected");
            }

            return true;
        }

        public bool Receive(byte[] readBuffer)
        {
            byte expectedID = messageID;
            // Replies are consumed in order, and any reply whose ID does not match is dropped from
            // the queue.
            foreach (byte[] reply in receive_queue.GetConsumingEnumerable())
            {
                if (reply[2] == messageID)
                {
                    reply.CopyTo(readBuffer, 0);
                    if (messageID == 255) { messageID = 0x00; }
                    else
                    {
                        messageID = (byte)(messageID + 1);
                    }
                    break;
                }
            }
            // The ID has already advanced by this point, so this check compares against the ID
            // that was current when the method was called.
            if (readBuffer[2] == expectedID)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        public bool SendReceive(byte[] sendBuffer, byte[] receiveBuffer)
        {
            int timeout = 0;
            // The wait below ends only once a reply with the current message ID has been queued.
            Send(sendBuffer);
            // Checks a fresh snapshot of the queue after each 1 ms sleep. Sleep(1) often lasts
            // longer than 1 ms, so the 3000-iteration limit is at least about 3 seconds.
            while (!Array.Exists(receive_queue.ToArray(), a => a[2] == messageID))
            {
                System.Threading.Thread.Sleep(1);
                timeout += 1;
                if (timeout > 3000)
                {
                    throw new TimeoutException("SendReceive timed out");
                }
            }

            // Its result is ignored, and true is always returned once the reply has arrived.
            Receive(receiveBuffer);
            return true;
        }

        private void USBListen(System.Collections.Concurrent.BlockingCollection<byte[]> read_queue)
        {
            // Records the listener thread so other code can reach it.
            threadtest = System.Threading.Thread.CurrentThread;
            while (life_indicator)


            {
                // A new array is made on each pass so reports already queued are not overwritten
                // by the next read.
                byte[] readBuffer = new byte[36];
                try
                {
                    stream.Read(readBuffer, 0, 36);
                    readBuffer.CopyTo(buffer, 0);
                    read_queue.Add(readBuffer);

                    if (readBuffer[1] != 0x0F)
                    {
                        receive_queue.Add(readBuffer);
                    }
                }
                catch (Exception e)
                {
                    if (e is System.IO.IOException)
                    {
                        // Only an IOException marks the device as disconnected; other exceptions
                        // are swallowed and the loop keeps reading. The loop exits once the
                        // message box returns OK.
                        TempBackEnd.Instance.CTConnected = false;

                        if (ConfirmDisconnected())
                        {
                            break;
                        }
                    }
                }
            }
        }

        // Kept apart from the listener loop so the loop runs where no WPF runtime is loaded.
        private static bool ConfirmDisconnected()
        {
            return System.Windows.MessageBox.Show("Device disconnected", "Confirmation", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error) == System.Windows.MessageBoxResult.OK;
        }
    }
}
