/*
 * Client side of the train-time SOAP service. Each Async method starts an operation through
 * ClientBase.InvokeAsync over the channel's Begin/End pair, wraps the End return in a one-element
 * array and raises that operation's Completed event. The event's CompletedEventArgs subclass casts
 * that element back in Result. The station and train queries come back as ArrayOfXElement, which
 * keeps the reply's child elements as XElements; the version query comes back as a string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.ServiceModel;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Welvovia.WebServices.TrainTime {

    //DataSet应答的XML节点：架构，再是diffgram
    public class ArrayOfXElement : IXmlSerializable {

        public List<XElement> Nodes { get; } = new List<XElement>();

        public XmlSchema GetSchema() { return null; }

        public void ReadXml(XmlReader reader) {
            // The reader starts on the wrapper element: this steps into it, and the matching
            // ReadEndElement steps past its end so the serializer resumes at the next node.
            reader.ReadStartElement();
            while (reader.NodeType != XmlNodeType.EndElement) {
                // XNode.ReadFrom consumes the whole element and leaves the reader after it, so
                // only other node types need the explicit Read.
                if (reader.NodeType == XmlNodeType.Element) Nodes.Add((XElement)XNode.ReadFrom(reader));
                else reader.Read();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer) {
            // Writes only the stored elements; the serializer writes the wrapper around them.
            foreach (XElement node in Nodes) node.WriteTo(writer);
        }
    }

    public class CompletedEventArgs<T> : AsyncCompletedEventArgs {
        private object[] results;

        public CompletedEventArgs(object[] results, AsyncCompletedEventArgs e) : base(e.Error, e.Cancelled, e.UserState) {
            this.results = results;
        }

        public T Result {
            // Throws if the call failed or was cancelled, wrapping Error in a
            // TargetInvocationException, before casting element 0 of the one-element array built
            // by the client.
            get { RaiseExceptionIfNecessary(); return (T)results[0]; }
        }
    }

    public class getStationAndTimeByStationNameCompletedEventArgs : CompletedEventArgs<ArrayOfXElement> {
        public getStationAndTimeByStationNameCompletedEventArgs(object[] results, AsyncCompletedEventArgs e) : base(results, e) { }
    }

    public class getDetailInfoByTrainCodeCompletedEventArgs : CompletedEventArgs<ArrayOfXElement> {
        public getDetailInfoByTrainCodeCompletedEventArgs(object[] results, AsyncCompletedEventArgs e) : base(results, e) { }
    }

    public class getVersionTimeCompletedEventArgs : CompletedEventArgs<string> {
        public getVersionTimeCompletedEventArgs(object[] results, AsyncCompletedEventArgs e) : base(results, e) { }
    }

    //Web服务客户端：Completed事件在调用方的同步上下文（UI线程）上引发
    public class TrainTimeWebServiceSoapClient : ClientBase<TrainTimeWebServiceSoap> {

        /// <summary>
        /// The endpoint comes from the TrainTimeWebService app setting, the same key the stub
        /// service derives its default listener prefix from.
        /// </summary>
        public TrainTimeWebServiceSoapClient() :
                base(new BasicHttpBinding(), new EndpointAddress(ConfigurationManager.AppSettings["TrainTimeWebService"])) {
        }

        public event EventHandler<getStationAndTimeByStationNameCompletedEventArgs> getStationAndTimeByStationNameCompleted;
        public event EventHandler<getDetailInfoByTrainCodeCompletedEventArgs> getDetailInfoByTrainCodeCompleted;
        public event EventHandler<getVersionTimeCompletedEventArgs> getVersionTimeCompleted;

        public void getStationAndTimeByStationNameAsync(string StartStation, string ArriveStation, string UserID) {
            // The lambda captures the arguments, so inValues is null. The fourth delegate is the
            // completion callback, and userState is null.
            InvokeAsync((inValues, callback, state) => Channel.BegingetStationAndTimeByStationName(StartStation, ArriveStation, UserID, callback, state),
                null, result => new object[] { Channel.EndgetStationAndTimeByStationName(result) },
                state => Raise(state, getStationAndTimeByStationNameCompleted, (results, e) => new getStationAndTimeByStationNameCompletedEventArgs(results, e)), null);
        }

        public void getDetailInfoByTrainCodeAsync(string TrainCode, string UserID) {
            InvokeAsync((inValues, callback, state) => Channel.BegingetDetailInfoByTrainCode(TrainCode, UserID, callback, state),
                null, result => new object[] { Channel.EndgetDetailInfoByTrainCode(result) },
                state => Raise(state, getDetailInfoByTrainCodeCompleted, (results, e) => new getDetailInfoByTrainCodeCompletedEventArgs(results, e)), null);
        }

        public void getVersionTimeAsync() {
            InvokeAsync((inValues, callback, state) => Channel.BegingetVersionTime(callback, state),
                null, result => new object[] { Channel.EndgetVersionTime(result) },
                state => Raise(state, getVersionTimeCompleted, (results, e) => new getVersionTimeCompletedEventArgs(results, e)), null);
        }

        private void Raise<T>(object state, EventHandler<T> handler, Func<object[], AsyncCompletedEventArgs, T> args) {
            // InvokeAsync passes an InvokeAsyncCompletedEventArgs as state. It goes in as the base
            // args so Error, Cancelled and UserState carry over; with no subscriber the result is
            // dropped.
            InvokeAsyncCompletedEventArgs e = (InvokeAsyncCompletedEventArgs)state;
            if (handler != null) handler(this, args(e.Results, e));
        }
    }
}
