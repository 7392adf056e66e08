/*
 * Forwards train timetable queries from the UI to a SOAP web service client and shows each reply,
 * either in a message box or by filling a list box and revealing its header text blocks. Each
 * public method attaches its own completion handler to the one shared client and then starts the
 * asynchronous call. That handler later receives the reply or the error. The controls are handed
 * in once through the constructor, and the handlers write to them directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Welvovia.Pages.TrainTime;
using System.Collections.ObjectModel;
using Welvovia.WebServices.TrainTime;

namespace Welvovia.WebServices
{
    /// <summary>
    /// 客户端代理类
    /// 通过该类对客户端的请求方法进行处理，并将结果反馈回客户端UI
    /// </summary>
    public class TrainTimeProxy
    {
        /// <summary>
        /// Web服务客户端
        /// </summary>
        TrainTimeWebServiceSoapClient TrainTimeWS;
        /// <summary>
        /// 客户端包含的相关控件
        /// </summary>
        ListBox listStartArrive;
        /// <summary>
        /// Column headers for the list box; only a successful station-pair query makes them
        /// visible.
        /// </summary>
        TextBlock textBlock_TrainCode;
        TextBlock textBlock_StartStation;
        TextBlock textBlock_Station;
        TextBlock textBlock_Time;
        TextBlock textBlock_Other;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="textBlock_TrainCode">列车车次</param>
        /// <param name="textBlock_StartStation">出发站</param>
        /// <param name="textBlock_Station">到达站</param>
        /// <param name="textBlock_Time">发车-到达时间</param>
        /// <param name="textBlock_Other">运行时间，是否当日到达等</param>
        public TrainTimeProxy(ListBox listStartArrive,
            TextBlock textBlock_TrainCode,
            TextBlock textBlock_StartStation,
            TextBlock textBlock_Station,
            TextBlock textBlock_Time,
            TextBlock textBlock_Other)
        {
            // One client serves every query, so each event subscription below stays on this
            // instance for the proxy's lifetime.
            TrainTimeWS = new TrainTimeWebServiceSoapClient();
            this.listStartArrive = listStartArrive;
            this.textBlock_TrainCode = textBlock_TrainCode;
            this.textBlock_StartStation = textBlock_StartStation;
            this.textBlock_Station = textBlock_Station;
            this.textBlock_Time = textBlock_Time;
            this.textBlock_Other = textBlock_Other;
        }

        #region Proxy To Web Service

        //根据指定的车次名返回其相应的发车-到站的时间
        public void getDetailInfoByTrainCode(string TrainCode, string UserID = "")
        {
            // Removing the handler before adding it keeps exactly one subscription, even if this
            // method is called many times. Removing a handler that is not attached does nothing.
            // Without this step, each call would add another handler, and one reply would open one
            // message box per earlier call.
            TrainTimeWS.getDetailInfoByTrainCodeCompleted -= new EventHandler<getDetailInfoByTrainCodeCompletedEventArgs>(TrainTimeWS_getDetailInfoByTrainCodeCompleted);
            TrainTimeWS.getDetailInfoByTrainCodeCompleted += new EventHandler<getDetailInfoByTrainCodeCompletedEventArgs>(TrainTimeWS_getDetailInfoByTrainCodeCompleted);
            TrainTimeWS.getDetailInfoByTrainCodeAsync(TrainCode, UserID);
        }

        /// <summary>
        /// A successful reply is shown in a message box, a line a stop.
        /// </summary>
        void TrainTimeWS_getDetailInfoByTrainCodeCompleted(object sender, getDetailInfoByTrainCodeCompletedEventArgs e)
        {
            // A failed call never reads e.Result; the user only sees a prompt to check the
            // connection.
            if (e.Error != null)
            {
                MessageBox.Show("请检查数据连接!", "系统提示", MessageBoxButton.OK);
            }
            else
            {
                MessageBox.Show(string.Join("\n", Result.TrainDetailParse(e.Result)), "系统提示", MessageBoxButton.OK);
            }
        }

        //根据指定的起始站点返回其列车时刻信息。
        public void getStationAndTimeByStationName(string StartStation, string ArriveStation, string UserID = "")
        {
            // The handler is removed and then re-added so it runs once per reply, however often
            // this query is issued.
            TrainTimeWS.getStationAndTimeByStationNameCompleted -= new EventHandler<getStationAndTimeByStationNameCompletedEventArgs>(TrainTimeWS_getStationAndTimeByStationNameCompleted);
            TrainTimeWS.getStationAndTimeByStationNameCompleted += new EventHandler<getStationAndTimeByStationNameCompletedEventArgs>(TrainTimeWS_getStationAndTimeByStationNameCompleted);
            TrainTimeWS.getStationAndTimeByStationNameAsync(StartStation, ArriveStation, UserID);
            
        }

        /// <summary>
        /// Replaces the list contents with the parsed timetable rows from the reply.
        /// </summary>
        void TrainTimeWS_getStationAndTimeByStationNameCompleted(object sender, getStationAndTimeByStationNameCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show("请检查数据连接!", "系统提示", MessageBoxButton.OK);
                // Returning early leaves the previous list contents and header visibility as they
                // were.
                return;
            }
            // A fresh collection is built for each reply, so rows from an earlier query never mix
            // with the new ones.
            ObservableCollection<TimeTable> stationShift = new ObservableCollection<TimeTable>();
            foreach (var item in Result.TrainTimeParse(e.Result))
            {
                stationShift.Add(item);
            }
            listStartArrive.ItemsSource = stationShift;
            // Nothing in this class hides these headers again, so they stay visible after the
            // first successful query.
            textBlock_TrainCode.Visibility = System.Windows.Visibility.Visible;
            textBlock_StartStation.Visibility = System.Windows.Visibility.Visible;
            textBlock_Station.Visibility = System.Windows.Visibility.Visible;
            textBlock_Time.Visibility = System.Windows.Visibility.Visible;
            textBlock_Other.Visibility = System.Windows.Visibility.Visible;
        }

        //返回时刻表数据的版本
        public void getVersionTime()
        {
            // The handler is removed and then re-added here too, so one reply opens one message
            // box.
            TrainTimeWS.getVersionTimeCompleted -= new EventHandler<getVersionTimeCompletedEventArgs>(TrainTimeWS_getVersionTimeCompleted);
            TrainTimeWS.getVersionTimeCompleted += new EventHandler<getVersionTimeCompletedEventArgs>(TrainTimeWS_getVersionTimeCompleted);
            TrainTimeWS.getVersionTimeAsync();
        }

        void TrainTimeWS_getVersionTimeCompleted(object sender, getVersionTimeCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show("请检查数据连接!", "系统提示", MessageBoxButton.OK);
            }
            else
            {
                // The reply string is shown as it arrives, with no parsing.
                MessageBox.Show(e.Result, "系统提示", MessageBoxButton.OK);
            }
        }
        #endregion
    }
}
