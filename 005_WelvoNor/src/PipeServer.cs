using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Threading;

namespace WelvoNor
{
    /// <summary>
    /// Handles one command text and sets the response text to send back.
    /// </summary>
    public delegate void PipeCommandHandler(string command, ref string response);

    /// <summary>
    /// Named pipe on which a mounted volume takes commands (Volume.ProcessCommand), one exchange
    /// per connection. Wire format:
    ///   pipe name: the site name the volume was mounted with (Volume.Mount's pipeName); Windows
    ///              \\.\pipe\NAME, Unix the .NET domain socket for NAME in the temp folder.
    ///   request:   the PipeCommand as JSON, UTF-8, on one line ended by "\n".
    ///   response:  UTF-8 text, then the server closes the connection (read to end of stream):
    ///              for "openfiles" the CacheOpenFileState JSON, otherwise the WDAPIResult JSON
    ///              (ErrorCode 0 on success); empty when the request could not be read.
    /// </summary>
    public class PipeServer
    {
        private string _pipeName;
        private PipeCommandHandler _handler;
        private Thread _thread;
        private CancellationTokenSource _cancel = new CancellationTokenSource();

        /// <summary>
        /// Starts listening. The listener is a foreground thread, so a response being written
        /// when the volume shuts down still reaches the client before the process ends.
        /// </summary>
        public void Init(string pipeName, PipeCommandHandler handler)
        {
            _pipeName = pipeName;
            _handler = handler;
            _thread = new Thread(Listen) { IsBackground = false, Name = "PipeServer " + pipeName };
            _thread.Start();
        }

        /// <summary>
        /// Stops taking connections; an exchange in progress is completed. With wait, blocks
        /// until the listener has ended (not when called from a command handler).
        /// </summary>
        public void Shutdown(bool wait)
        {
            _cancel.Cancel();
            if (wait && _thread != null && _thread != Thread.CurrentThread)
                _thread.Join();
        }

        private void Listen()
        {
            NamedPipeServerStream pipe = NewPipe();
            try
            {
                while (!_cancel.IsCancellationRequested)
                {
                    pipe.WaitForConnectionAsync(_cancel.Token).GetAwaiter().GetResult();
                    // The next instance is made before this one closes, so the name keeps
                    // listening and a client that comes right after this exchange is not refused.
                    NamedPipeServerStream next = NewPipe();
                    try
                    {
                        Exchange(pipe);
                    }
                    catch (IOException)
                    {
                        // The client went away mid-exchange; wait for the next one.
                    }
                    finally
                    {
                        pipe.Dispose();
                        pipe = next;
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                pipe.Dispose();
            }
        }

        private NamedPipeServerStream NewPipe()
        {
            return new NamedPipeServerStream(_pipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances,
                PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
        }

        private void Exchange(NamedPipeServerStream pipe)
        {
            string command;
            using (var reader = new StreamReader(pipe, new UTF8Encoding(false), false, 4096, true))
                command = reader.ReadLine();

            string response = string.Empty;
            if (command != null)
                _handler(command, ref response);

            byte[] bytes = Encoding.UTF8.GetBytes(response ?? string.Empty);
            pipe.Write(bytes, 0, bytes.Length);
            pipe.Flush();
            if (OperatingSystem.IsWindows())
                pipe.WaitForPipeDrain();
        }
    }
}
