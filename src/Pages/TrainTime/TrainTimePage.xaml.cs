/*
 * Code-behind that hands the page's result list and text blocks to one TrainTimeProxy, then has
 * each button pass the text boxes' contents, unchecked, to the matching proxy call.
 */
using System.Windows;
using System.Windows.Controls;
using Welvovia.WebServices;

namespace Welvovia.Pages.TrainTime
{
    public partial class TrainTimePage : Page
    {
        TrainTimeProxy proxy;

        public TrainTimePage()
        {
            InitializeComponent();
            // Must stay after InitializeComponent, which assigns the named controls; before it
            // they are null.
            proxy = new TrainTimeProxy(listStartArrive, textBlock_TrainCode, textBlock_StartStation,
                textBlock_Station, textBlock_Time, textBlock_Other);
        }

        void button_Search_Click(object sender, RoutedEventArgs e)
        {
            proxy.getStationAndTimeByStationName(textBox_StartStation.Text, textBox_ArriveStation.Text);
        }

        void button_Detail_Click(object sender, RoutedEventArgs e)
        {
            proxy.getDetailInfoByTrainCode(textBox_TrainCode.Text);
        }

        void button_Version_Click(object sender, RoutedEventArgs e)
        {
            proxy.getVersionTime();
        }
    }
}
