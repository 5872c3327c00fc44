/*
 * Tests two services started with the drums scene. The first is the weekly reminders, read back
 * from the notification lines on the console. The second is the internet check, whose result is
 * InternetConnectionsUtils.isInternet. The check runs once with the proxy Game points at a closed
 * local port, then with a local listener as proxy that answers every request with an empty 200
 * response.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void ThirteenWeeklyRemindersAreSetOnceWithTextsForTheirWeekday()
    {
        using (Game game = Game.OnDrums())
        {
            NotificationsScript texts = Game.Script<NotificationsScript>();
            // The groups are the id, the first delay in seconds, the repeat interval and the text.
            Match[] reminders = Regex.Matches(game.Output, @"notification (\d+) in (\d+) s, every (\d+) s: Drums: (.*)").ToArray();

            // Two drums scene lines appear, yet ids 1685 to 1697 occur once each, so loading the
            // scene again adds no reminders.
            Assert.Equal(2, game.Count("scene drums"));
            Assert.Equal(Enumerable.Range(1685, 13).Select(id => id.ToString()), reminders.Select(r => r.Groups[1].Value));
            // Delays are n × 43200 s for n = 1 to 13 (43200, 86400, … 561600). Each reminder
            // repeats every 604800 s, one week.
            Assert.Equal(Enumerable.Range(1, 13).Select(n => (n * 43200).ToString()), reminders.Select(r => r.Groups[2].Value));
            Assert.All(reminders, r => Assert.Equal("604800", r.Groups[3].Value));
            foreach (Match reminder in reminders)
            {
                // The text must come from the list for the weekday of first firing, counted from
                // local time now. The \r is trimmed because Output is split on \n only.
                DayOfWeek day = DateTime.Now.AddSeconds(long.Parse(reminder.Groups[2].Value)).DayOfWeek;
                string[] expected = day == DayOfWeek.Friday ? texts.notifTextsFriday : day == DayOfWeek.Saturday ? texts.notifTextsSaturday : texts.notifTextsRegular;
                Assert.Contains(reminder.Groups[4].Value.TrimEnd('\r'), expected);
            }
        }

        // A first run that ends before the drum scene saves keeps the flag for the next start.
        using (Game game = new Game(false))
        {
            // Host.Main reads "quit" from this input and returns, leaving the saved
            // PlayerPrefs.json to inspect.
            Console.SetIn(new StringReader("quit\n"));
            Host.Main();
            Assert.Contains("\"RegularNotificationsSet\"", File.ReadAllText(Path.Combine(game.data, "PlayerPrefs.json")));
        }
    }

    /// <summary>
    /// Runs frames while the request may still be under way: up to five seconds, or until the
    /// check has come out true.
    /// </summary>
    private static void Settle(Game game)
    {
        // 250 frames with 20 ms sleeps make up the five seconds. The loop stops early once the
        // flag is true, so a false result waits the full time.
        for (int frame = 0; frame < 250 && !InternetConnectionsUtils.isInternet; frame++)
        {
            Thread.Sleep(20);
            game.Step(0.02);
        }
    }

    [Fact]
    public void TheInternetCheckIsTrueOnlyWhenTheRequestIsAnswered()
    {
        using (Game game = Game.OnDrums())
        {
            Settle(game);
            Assert.False(InternetConnectionsUtils.isInternet);
        }

        TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
        proxy.Start();
        Task answer = Task.Run(() =>
        {
            // Accepts each connection, reads up to 4096 bytes without parsing them, answers 200
            // with an empty body and closes. AcceptTcpClient throws once proxy.Stop runs in the
            // finally block.
            while (true)
            {
                using (TcpClient client = proxy.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    stream.Read(new byte[4096], 0, 4096);
                    byte[] response = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    stream.Write(response, 0, response.Length);
                }
            }
        });
        // Game's constructor replaces DefaultProxy only while it equals the saved default. So this
        // proxy stays for the game, and Dispose restores the saved one afterwards.
        HttpClient.DefaultProxy = new WebProxy("http://" + proxy.LocalEndpoint);
        try
        {
            using (Game game = Game.OnDrums())
            {
                Settle(game);
                Assert.True(InternetConnectionsUtils.isInternet);
            }
        }
        finally
        {
            proxy.Stop();
        }
    }
}
