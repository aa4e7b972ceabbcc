// Stand-in for Seek's game server: answers login (2001) and like (2002) over HTTP, all in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using LitJson;

namespace GameServer
{
    public class SeekServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly int themes;
        private readonly Dictionary<(string, int), int> statuses = new Dictionary<(string, int), int>();
        private readonly Dictionary<int, int> counts = new Dictionary<int, int>();

        public SeekServer(int port, int themes = 2)
        {
            this.themes = themes;
            listener.Prefixes.Add("http://localhost:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            Task.Run(Loop);
        }

        public void Stop()
        {
            listener.Close();
        }

        private async Task Loop()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                string answer;
                try
                {
                    answer = Answer(JsonMapper.ToObject(body));
                }
                catch (Exception e)
                {
                    answer = null;
                    Console.WriteLine("[GameServer] bad request " + body + ": " + e.Message);
                }
                byte[] bytes = Encoding.UTF8.GetBytes(answer ?? "{\"error\":\"bad request\"}");
                context.Response.StatusCode = answer == null ? 400 : 200;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private string Answer(JsonData request)
        {
            int cmd = Int(request, "cmd");
            string machine = request.ContainsKey("machineCode") ? (string)request["machineCode"] ?? "" : "";
            JsonData answer = new JsonData();
            answer["cmd"] = cmd;
            if (cmd == 2001)
            {
                answer["randomtheme"] = 1;
                answer["likeInfo"] = new JsonData();
                answer["likeInfo"].SetJsonType(JsonType.Array);
                for (int theme = 1; theme <= themes; theme++)
                {
                    JsonData info = new JsonData();
                    info["status"] = statuses.GetValueOrDefault((machine, theme));
                    info["num"] = counts.GetValueOrDefault(theme);
                    answer["likeInfo"].Add(info);
                }
            }
            else if (cmd == 2002)
            {
                int theme = Int(request, "themeid");
                int status = Int(request, "status");
                int old = statuses.GetValueOrDefault((machine, theme));
                statuses[(machine, theme)] = status;
                if (status != old && (status == 1 || status == 0))
                {
                    counts[theme] = Math.Max(0, counts.GetValueOrDefault(theme) + (status == 1 ? 1 : -1));
                }
                answer["themeid"] = theme;
                answer["status"] = status;
            }
            else
            {
                throw new InvalidDataException("unknown cmd");
            }
            string text = answer.ToJson();
            Console.WriteLine("[GameServer] " + request.ToJson() + " -> " + text);
            return text;
        }

        private static int Int(JsonData data, string key)
        {
            JsonData value = data.ContainsKey(key) ? data[key] : null;
            return value == null ? 0 : (int)double.Parse(value.ToString(), CultureInfo.InvariantCulture);
        }
    }
}
