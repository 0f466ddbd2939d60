/*
 * Drives the rewarded-ad and cloud screens through scene loads, messages and simulated time, then
 * checks eggs, pause state, loading objects and the cloud label. In the first two tests a click on
 * RewardButton shows RewardLoading until the ad ends or the loading's own wait runs out. The cloud
 * test serves files from a local Python HTTP server, and the game reaches it through an
 * environment variable.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class AdsTests : World
{
    [Fact]
    public void RewardedAdGivesEggsAndKeepsAPauseMadeBefore()
    {
        Host.Load("menu");
        Host.Frame();
        Send("RewardButton", "Click");
        Assert.NotNull(GameObject.Find("RewardLoading"));
        Host.Run(2f);
        // Without an ad the count stays at 8500, so each reward adds 100: 8500 becomes 8600 here
        // and 8700 below.
        Assert.Equal(8600, GameController.Instance.eggAmountMax);
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        Assert.Null(GameObject.Find("RewardLoading"));
        Assert.Null(GameObject.Find("GBNHZshowReward"));

        // A pause set before the click must survive the ad: timeScale stays 0 afterwards, while
        // volume is back at 1.
        Time.timeScale = 0f;
        Send("RewardButton", "Click");
        Host.Run(2f);
        Assert.Equal(8700, GameController.Instance.eggAmountMax);
        Assert.Equal((0f, 1f), (Time.timeScale, AudioListener.volume));
    }

    [Fact]
    public void WithoutAnAdTheLoadingEndsAfterItsTime()
    {
        Host.Load("menu");
        // An empty publisher id, set before the first frame, leaves no ad. Only the loading's own
        // timer ends it, somewhere between 3.4 and 3.6 seconds, and no eggs are given.
        Find<GBNHZinit>("Ads").publisherId = "";
        Host.Frame();
        Send("RewardButton", "Click");
        Host.Run(3.4f);
        Assert.NotNull(GameObject.Find("RewardLoading"));
        Host.Run(0.2f);
        Assert.Null(GameObject.Find("RewardLoading"));
        Assert.Equal(8500, GameController.Instance.eggAmountMax);
    }

    [Fact]
    public void CloudScreenListsTheBooksCharacters()
    {
        // Port 0 lets the system pick a free port, which is read and then released so the server
        // can bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        using var server = Process.Start(new ProcessStartInfo("python3", $"-m http.server --bind 127.0.0.1 --directory {AppContext.BaseDirectory}../../../../stubs/cloud {port}") { RedirectStandardOutput = true, RedirectStandardError = true });
        try
        {
            Environment.SetEnvironmentVariable("LANRIDOR_CLOUD_URL", $"http://127.0.0.1:{port}/");
            Host.Load("cloud");
            // Up to 50 steps of 0.1 s real time, about 5 s, wait for the first line of the list.
            for (int i = 0; i < 50 && !Label("Characters").StartsWith("0 - Hen (3)"); i++)
            {
                // Asks again while the server is still starting.
                if (Label("Characters") != "") Send("CloudScreen", "UpdateData");
                Host.Run(0.1f, realTime: true);
            }
            Assert.Contains("1 - Rooster (5) <color=red>120.5</color>", Label("Characters"));
            Assert.Null(GameObject.Find("CloudLoading"));

            server.Kill();
            server.WaitForExit();
            // With the server gone, a fresh request must show the failure text within 2 s, and
            // Restart must then bring up SkinsShop.
            Send("CloudScreen", "UpdateData");
            Host.Run(2f, realTime: true);
            Assert.Equal("Не удалось подключиться к облаку", Label("Characters"));
            Send("CloudScreen", "Restart");
            Assert.NotNull(GameObject.Find("SkinsShop"));
        }
        finally
        {
            if (!server.HasExited) server.Kill();
        }
    }
}
