// Stand-in for the public train timetable web service, which can't be reached here. It answers from
// TrainTime.txt: the version, then a train a line, its code and stops (station,arrive,start,km; "-" for none).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace Welvovia.Stubs
{
    public static class TrainTimeWebService
    {
        const string Ns = "http://WebXml.com.cn/";
        static string[] lines = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TrainTime.txt"));
        static Dictionary<string, string[][]> trains = lines.Skip(1).Select(l => l.Split(' '))
            .ToDictionary(t => t[0], t => t.Skip(1).Select(s => s.Split(',')).ToArray());

        public static void Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : null);
            Console.WriteLine("Stand-in running; Enter stops it.");
            Console.ReadLine();
        }

        public static void Start(string prefix = null)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix ?? new Uri(ConfigurationManager.AppSettings["TrainTimeWebService"]).GetLeftPart(UriPartial.Authority) + "/");
            listener.Start();
            new Thread(() => { while (true) Answer(listener.GetContext()); }) { IsBackground = true }.Start();
        }

        static void Answer(HttpListenerContext context)
        {
            XDocument request = XDocument.Load(context.Request.InputStream);
            Func<string, string> arg = name => (string)request.Descendants(XName.Get(name, Ns)).FirstOrDefault();
            string operation = context.Request.Headers["SOAPAction"].Trim('"').Substring(Ns.Length);
            object result;
            if (operation == "getStationAndTimeByStationName")
                result = Table("TimeTable", "TrainCode FirstStation LastStation StartStation StartTime ArriveStation ArriveTime KM UseDate",
                    from t in trains
                    let i = Array.FindIndex(t.Value, s => s[0] == arg("StartStation"))
                    let j = Array.FindIndex(t.Value, s => s[0] == arg("ArriveStation"))
                    where i >= 0 && j > i
                    let minutes = ((int)(TimeSpan.Parse(t.Value[j][1]) - TimeSpan.Parse(t.Value[i][2])).TotalMinutes + 1440) % 1440
                    select new object[] { t.Key, t.Value[0][0], t.Value.Last()[0], t.Value[i][0], t.Value[i][2], t.Value[j][0], t.Value[j][1],
                        int.Parse(t.Value[j][3]) - int.Parse(t.Value[i][3]), string.Format("{0:00}:{1:00}", minutes / 60, minutes % 60) });
            else if (operation == "getDetailInfoByTrainCode")
                result = Table("TrainDetailInfo", "TrainStation ArriveTime StartTime KM", trains.TryGetValue(arg("TrainCode"), out string[][] stops)
                    ? stops.Select(s => s.Select(v => v == "-" ? null : v).ToArray<object>()) : new object[0][]);
            else if (operation == "getVersionTime")
                result = lines[0];
            else
            {
                context.Response.StatusCode = 500;
                context.Response.Close();
                return;
            }
            context.Response.ContentType = "text/xml; charset=utf-8";
            using (XmlWriter writer = XmlWriter.Create(context.Response.OutputStream))
            {
                writer.WriteStartElement("s", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement("s", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement(operation + "Response", Ns);
                writer.WriteStartElement(operation + "Result", Ns);
                DataSet data = result as DataSet;
                if (data == null) writer.WriteString((string)result);
                else
                {
                    data.WriteXmlSchema(writer);
                    data.WriteXml(writer, XmlWriteMode.DiffGram);
                }
            }
            context.Response.Close();
        }

        static DataSet Table(string name, string columns, IEnumerable<object[]> rows)
        {
            DataTable table = new DataSet().Tables.Add(name);
            foreach (string column in columns.Split(' ')) table.Columns.Add(column);
            foreach (object[] row in rows) table.Rows.Add(row);
            return table.DataSet;
        }
    }
}
