/*
 * Turns web service replies into what the page shows. Each method takes the last node of an
 * ArrayOfXElement, finds its row elements at any depth and maps each row's children to a TimeTable
 * or a tab-separated line. Last() runs at call time and throws on an empty Nodes, but rows are
 * only read when the result is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Welvovia.WebServices.TrainTime;

namespace Welvovia.Pages.TrainTime
{
    public class TimeTable
    {
        public string TrainCode { get; set; }
        public string StartStation { get; set; }
        public string Station { get; set; }
        public string Time { get; set; }
        public string Other { get; set; }
    }

    //将Web服务返回的DataSet（架构，再是diffgram）的行转换为客户端数据
    public static class Result
    {
        public static IEnumerable<TimeTable> TrainTimeParse(ArrayOfXElement result)
        {
            return from row in result.Nodes.Last().Descendants("TimeTable")
                   select new TimeTable
                   {
                       TrainCode = (string)row.Element("TrainCode"),
                       StartStation = (string)row.Element("StartStation"),
                       Station = (string)row.Element("ArriveStation"),
                       Time = row.Element("StartTime").Value + "-" + row.Element("ArriveTime").Value,
                       Other = (string)row.Element("UseDate")
                   };
        }

        //每个经停站一行：站名、到站时间、发车时间、里程
        public static IEnumerable<string> TrainDetailParse(ArrayOfXElement result)
        {
            return from row in result.Nodes.Last().Descendants("TrainDetailInfo")
                   select string.Join("\t", (string)row.Element("TrainStation"), (string)row.Element("ArriveTime"),
                       (string)row.Element("StartTime"), (string)row.Element("KM"));
        }
    }
}
