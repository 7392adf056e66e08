namespace Welvovia.WebServices.TrainTime {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://WebXml.com.cn/", ConfigurationName="TrainTime.TrainTimeWebServiceSoap")]
    public interface TrainTimeWebServiceSoap {
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://WebXml.com.cn/getStationNameDataSet", ReplyAction="*")]
        System.IAsyncResult BegingetStationNameDataSet(System.AsyncCallback callback, object asyncState);
        
        ArrayOfXElement EndgetStationNameDataSet(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://WebXml.com.cn/getStationAndTimeByTrainCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BegingetStationAndTimeByTrainCode(string TrainCode, string UserID, System.AsyncCallback callback, object asyncState);
        
        string[] EndgetStationAndTimeByTrainCode(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://WebXml.com.cn/getVersionTime", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BegingetVersionTime(System.AsyncCallback callback, object asyncState);
        
        string EndgetVersionTime(System.IAsyncResult result);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://WebXml.com.cn/getStationAndTimeDataSetByTrainCode", ReplyAction="*")]
        System.IAsyncResult BegingetStationAndTimeDataSetByTrainCode(string TrainCode, string UserID, System.AsyncCallback callback, object asyncState);
        
        ArrayOfXElement EndgetStationAndTimeDataSetByTrainCode(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://WebXml.com.cn/getStationAndTimeDataSetByLikeTrainCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BegingetStationAndTimeDataSetByLikeTrainCode(string TrainCode, string UserID, System.AsyncCallback callback, object asyncState);
        
        ArrayOfXElement EndgetStationAndTimeDataSetByLikeTrainCode(System.IAsyncResult result);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://WebXml.com.cn/getDetailInfoByTrainCode", ReplyAction="*")]
        System.IAsyncResult BegingetDetailInfoByTrainCode(string TrainCode, string UserID, System.AsyncCallback callback, object asyncState);
        
        ArrayOfXElement EndgetDetailInfoByTrainCode(System.IAsyncResult result);
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://WebXml.com.cn/getStationName", ReplyAction="*")]
        System.IAsyncResult BegingetStationName(System.AsyncCallback callback, object asyncState);
        
        string[] EndgetStationName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://WebXml.com.cn/getStationAndTimeByStationName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.IAsyncResult BegingetStationAndTimeByStationName(string StartStation, string ArriveStation, string UserID, System.AsyncCallback callback, object asyncState);
        
        ArrayOfXElement EndgetStationAndTimeByStationName(System.IAsyncResult result);
    }
}
