using System;
using System.IO;
using System.IO.Pipes;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WelvoNor
{
    public static partial class Utility
    {
        /// <summary>
        /// Sends a command to the volume mounted under pipeName (see PipeServer for the wire
        /// format). True when the volume answered with success; result holds its answer, or the
        /// error when it could not be reached.
        /// </summary>
        public static bool SendIPCCommand(string pipeName, PipeCommand command, out string result)
        {
            try
            {
                using (var pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut))
                {
                    pipe.Connect(5000);
                    byte[] request = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(command) + "\n");
                    pipe.Write(request, 0, request.Length);
                    pipe.Flush();
                    using (var reader = new StreamReader(pipe, new UTF8Encoding(false)))
                        result = reader.ReadToEnd();
                }
                if (string.IsNullOrEmpty(result)) return false;
                var answer = JToken.Parse(result) as JObject;
                return answer?["ErrorCode"] == null || (int)answer["ErrorCode"] == 0;
            }
            catch (Exception e)
            {
                result = e.Message;
                return false;
            }
        }
    }
}
