/*
 * Tests UpdateChecker against a local HTTP server whose response body each test sets, found
 * through the UPDATE_SERVER environment variable. The constructor starts the server and Dispose
 * stops it and clears the variable. In between, every request gets the current body. The tests
 * cover version comparison, release notes built from a JSON list of releases, and running an
 * installer from a copy in a new temp folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using Xunit;

public class UpdateTests : IsolatedTest, IDisposable
{
    private readonly HttpListener listener = new HttpListener();

    private string body = string.Empty;

    // Serves body to every request on 127.0.0.1, and points UPDATE_SERVER at it.
    public UpdateTests()
    {
        // Binding to port 0 lets the OS pick a free port, which is read back and released so that
        // HttpListener can take it.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        listener.BeginGetContext(Serve, null);
        Environment.SetEnvironmentVariable("UPDATE_SERVER", "http://127.0.0.1:" + port);
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("UPDATE_SERVER", null);
        listener.Close();
    }

    // Answers one request and waits for the next. Served asynchronously: a thread left waiting
    // for a request when the process ends makes Mono crash on exit.
    private void Serve(IAsyncResult result)
    {
        try
        {
            HttpListenerContext context = listener.EndGetContext(result);
            // The next wait is started before the response is written, so each request is answered
            // and a further request can still be accepted.
            listener.BeginGetContext(Serve, null);
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
        catch (Exception)
        {
            // The listener was closed.
        }
    }

    [Theory]
    [InlineData("1.0.1", true)]
    [InlineData("1.0.0", false)]
    [InlineData("0.9.9", false)]
    [InlineData("1.1", true)]
    public void OnlyANewerServedVersionIsAnUpdate(string served, bool newer)
    {
        body = served;
        Assert.Equal(newer, UpdateChecker.IsUpdateAvailable("Data.json", "1.0.0"));
    }

    [Fact]
    public void ReleaseNotesListEveryNewerReleaseWithEscapesDecoded()
    {
        // Three releases, newest first. In the C# literal, the first name's backslash is doubled
        // in the served JSON, and the test expects the escape to come out as "!" in the notes.
        body = "[{\"tag_name\":\"1.2.0\",\"name\":\"Dark theme\\\\u0021 and, more\"},{\"tag_name\":\"1.1.0\",\"name\":\"Fixes\"},{\"tag_name\":\"1.0.0\",\"name\":\"Old\"}]";

        string notes = UpdateChecker.GetUpdateField(null, "owner/repo/releases", "1.0.0", false);

        Assert.Contains("Version 1.2.0:" + Environment.NewLine + "-------------" + Environment.NewLine + "Dark theme! and, more", notes);
        Assert.Contains("Version 1.1.0:", notes);
        Assert.DoesNotContain("Old", notes);
        // When the current version is the newest release, no release is newer and the notes are
        // empty.
        Assert.Equal(string.Empty, UpdateChecker.GetUpdateField(null, "owner/repo/releases", "1.2.0", false));
    }

    [Fact]
    public void TheInstallerIsCopiedIntoANewTempFolderAndRun()
    {
        string folder = NewFolder();
        string installer = Path.Combine(folder, "setup.sh");
        string marker = Path.Combine(folder, "ran.txt");
        // The script writes its own path ($0) into the file named by its first argument, so the
        // marker shows where the installer ran from.
        File.WriteAllText(installer, "#!/bin/sh\necho \"$0\" > \"$1\"\n");
        Process.Start("chmod", "+x " + installer).WaitForExit();

        Assert.True(UpdateChecker.InstallUpdateFromFile(null, installer, marker));

        // The installer runs without being awaited, so this polls for the marker for up to 50 ×
        // 100 ms = 5 seconds.
        for (int i = 0; i < 50 && !File.Exists(marker); i++)
            Thread.Sleep(100);
        string copy = File.ReadAllText(marker).Trim();
        // The copy should sit in a folder named by exactly seven digits directly under the temp
        // path, keeping the original file name.
        Assert.Matches("^" + Regex.Escape(Path.Combine(Path.GetTempPath(), "")) + "[0-9]{7}/setup.sh$", copy);
    }
}
