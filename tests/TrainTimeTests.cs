/*
 * Checks each client operation end to end against the stub service, which the static constructor
 * starts once for the class. Call gives a fresh client and a handler that completes a task, so
 * each test can await the reply, parse it and compare.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Welvovia.Pages.TrainTime;
using Welvovia.Stubs;
using Welvovia.WebServices.TrainTime;
using Xunit;

public class TrainTimeTests
{
    static TrainTimeTests()
    {
        TrainTimeWebService.Start();
    }

    static Task<T> Call<T>(Action<TrainTimeWebServiceSoapClient, EventHandler<T>> call)
    {
        TaskCompletionSource<T> completed = new TaskCompletionSource<T>();
        // The task completes only when the event is raised, so a test that never subscribes the
        // handler never finishes.
        call(new TrainTimeWebServiceSoapClient(), (sender, e) => completed.SetResult(e));
        return completed.Task;
    }

    [Fact]
    public async Task StationSearchListsTrainsStoppingAtBothInOrder()
    {
        var e = await Call<getStationAndTimeByStationNameCompletedEventArgs>((client, handler) =>
        {
            client.getStationAndTimeByStationNameCompleted += handler;
            client.getStationAndTimeByStationNameAsync("北京", "南京", "");
        });
        // The last field is UseDate, which the stub service sets to the trip length wrapped past
        // midnight: 07:30 minus 20:00 is -750 minutes, and adding 1440 gives 690, or 11:30.
        Assert.Equal(new[] { "K101 北京 南京 20:00-07:30 11:30", "G1 北京 南京 09:00-12:10 03:10" },
            Result.TrainTimeParse(e.Result).Select(t => string.Join(" ", t.TrainCode, t.StartStation, t.Station, t.Time, t.Other)));
    }

    [Fact]
    public async Task DetailListsTheTrainsStops()
    {
        var e = await Call<getDetailInfoByTrainCodeCompletedEventArgs>((client, handler) =>
        {
            client.getDetailInfoByTrainCodeCompleted += handler;
            client.getDetailInfoByTrainCodeAsync("K101", "");
        });
        // Empty fields are stops the data marks with a dash, which the stub service sends as null.
        Assert.Equal(new[] { "北京\t\t20:00\t0", "天津\t21:30\t21:35\t137", "济南\t01:10\t01:20\t497", "南京\t07:30\t\t1160" },
            Result.TrainDetailParse(e.Result));
    }

    [Fact]
    public async Task VersionIsTheDataVersion()
    {
        var e = await Call<getVersionTimeCompletedEventArgs>((client, handler) =>
        {
            client.getVersionTimeCompleted += handler;
            client.getVersionTimeAsync();
        });
        Assert.Equal("2026-12-01", e.Result);
    }
}
