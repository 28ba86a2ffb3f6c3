/*
 * Checks for newer versions of an application and, when one exists, offers either to open a
 * download page in the default browser or to copy and run a local installer. A plain-text path
 * fetches a version string and compares it with the current one, while a JSON path reads a list of
 * releases and gathers notes for every newer release. Both routes send their addresses through
 * ServerAddress, so one environment variable can move every request to another host. All
 * user-facing messages go through ShowMessageOnUiThread, which lets these methods run from worker
 * threads.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using JSONBreezeLib;
using Microsoft.Win32;

public class UpdateChecker
{
    public static bool IsUpdateAvailable(string appName, string currentVersion) 
    {
        return HasNewerVersion(appName, currentVersion);
    }

    /// <summary>
    /// The application name goes in the query string, and the address passes through ServerAddress
    /// before download. Network and parse errors are not caught here and reach the caller.
    /// </summary>
    public static bool HasNewerVersion(string appName, string currentVersion)
    {
        return IsRemoteVersionNewer(ServerAddress("https://bellalix.github.io/meta/ykZVc5EYpfxFM2nfOnXqTosw?v=" + appName), currentVersion);
    }

    // The UPDATE_SERVER environment variable, when set, replaces the scheme and host of an update address.
    private static string ServerAddress(string url)
    {
        string server = Environment.GetEnvironmentVariable("UPDATE_SERVER");
        return string.IsNullOrEmpty(server) ? url : Regex.Replace(url, @"^\w+://[^/]+", server.TrimEnd('/'));
    }

    private static string DownloadString(string url)
    {
        // This setting is process-wide and is reapplied on each call, so it also affects any other
        // WebRequest the process makes afterwards.
        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;

        // GetResponse throws a WebException for error status codes, so only the bodies of
        // successful responses are ever returned.
        using (HttpWebResponse response = (HttpWebResponse)WebRequest.Create(url).GetResponse())
        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
        {
            return reader.ReadToEnd();
        }
    }

    /// <summary>
    /// Returns 1, -1 or 0 by comparing the parts numerically, part by part. For example, "1.10"
    /// against "1.9" gives 1 because 10 &gt; 9, not a text comparison. An empty version ranks below
    /// any non-empty one. Only version1's part count (2 to 4) is validated, and any part that is
    /// not an Int32 makes Convert.ToInt32 throw.
    /// </summary>
    private static int CompareVersions(string version1, string version2)
    {
        string[] parts1 = null, parts2 = null;

        if (string.IsNullOrEmpty(version1))
            return string.IsNullOrEmpty(version2) ? 0 : -1;

        if (string.IsNullOrEmpty(version2))
            return 1;

        parts1 = version1.Split('.');

        if (parts1.Length > 4 || parts1.Length < 2)
            throw new Exception("Invalid version format");

        parts2 = version2.Split('.');

        if (Convert.ToInt32(parts1[0]) != Convert.ToInt32(parts2[0]))
            return Convert.ToInt32(parts1[0]) > Convert.ToInt32(parts2[0]) ? 1 : -1;

        // This stops parts2 from being indexed past its end when it has only one part.
        if (parts1.Length < 2 || parts2.Length < 2)
            return 0;

        if (Convert.ToInt32(parts1[1]) != Convert.ToInt32(parts2[1]))
            return Convert.ToInt32(parts1[1]) > Convert.ToInt32(parts2[1]) ? 1 : -1;

        // Comparison stops at the shorter version, so "1.2" and "1.2.5" compare as equal (0).
        if (parts1.Length < 3 || parts2.Length < 3)
            return 0;

        if (Convert.ToInt32(parts1[2]) != Convert.ToInt32(parts2[2]))
            return Convert.ToInt32(parts1[2]) > Convert.ToInt32(parts2[2]) ? 1 : -1;

        if (parts1.Length < 4 || parts2.Length < 4)
            return 0;

        if (Convert.ToInt32(parts1[3]) != Convert.ToInt32(parts2[3]))
            return Convert.ToInt32(parts1[3]) > Convert.ToInt32(parts2[3]) ? 1 : -1;

        return 0;
    }

    public static bool IsRemoteVersionNewer(string url, string currentVersion)
    {
        string remoteVersion = DownloadString(url);

        // The whole body must match this text exactly to count as "no update".
        if (remoteVersion.CompareTo("404: Not Found") == 0)
            return false;

        if (remoteVersion.StartsWith("null", StringComparison.OrdinalIgnoreCase))
            remoteVersion = "https://i.imgur.com/" + remoteVersion.Remove(0, 4).Trim();

        // Only a strictly newer remote version returns true. An equal or older one returns false.
        return CompareVersions(remoteVersion, currentVersion) > 0;
    }

    /// <summary>
    /// Every failure from download or version parsing ends in the same generic error box, and the
    /// exception details are not shown.
    /// </summary>
    public static void NotifyIfUpdateAvailable(IWin32Window owner, string appName, string currentVersion)
    {
        try
        {
            if (IsUpdateAvailable(appName, currentVersion))
            {
                PromptToOpenUrl(owner, appName);
                return;
            }

            ShowMessageOnUiThread(owner, "Current Version is Up-To-Date!", "Version Check", MessageBoxButtons.OK, MessageBoxIcon.Information);


        }
        catch (Exception)
        {
            ShowMessageOnUiThread(owner, "Version Check Error: \n\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

    }

    /// <summary>
    /// Same flow as NotifyIfUpdateAvailable, except that a newer version leads to the
    /// confirm-and-run path instead of the browser.
    /// </summary>
    public static void NotifyAndInstallIfAvailable(IWin32Window owner, string appName, string currentVersion, string filePath, string arguments)
    {
        try
        {
            if (IsUpdateAvailable(appName, currentVersion))
            {
                ConfirmAndInstallFile(owner, filePath, arguments);
                return;
            }

            ShowMessageOnUiThread(owner, "Current Version is Up-To-Date!", "Update", MessageBoxButtons.OK, MessageBoxIcon.Information);

        }
        catch (Exception)
        {
            ShowMessageOnUiThread(owner, "Version Check Error: \n\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

    }

    public static void PromptToOpenUrl(IWin32Window owner, string appName)
    {
        // The address is built the same way as the version check's, so UPDATE_SERVER redirects it
        // as well.
        OpenUrlInBrowser(owner, ServerAddress("https://bellalix.github.io/meta/whatsnew?url=" + appName));
    }

    public static void OpenUrlInBrowser(IWin32Window owner, string url)
    {
        // A process starts only on Yes. Choosing No or closing the box returns without doing
        // anything.
        if (ShowMessageOnUiThread(owner, "Update Available! Click Yes to go to download Latest Version.\nNo to Cancel.", "Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            // Start the child process.
            Process browser = new Process();

            // The address becomes the browser's command-line argument.
            browser.StartInfo.FileName = GetDefaultBrowserPath(); //set browser as default program to open this  
            browser.StartInfo.Arguments = url;
            browser.Start();
        }
    }

    public static bool InstallUpdateFromFile(IWin32Window owner, string filePath, string arguments)
    {
        string FileName = Path.GetFileName(filePath);
        string myTempFolder = Path.GetTempPath(), myTemp;

        // GetInt32's upper bound is exclusive, so folder names run from 1000000 to 9999998.
        int random = RandomNumberGenerator.GetInt32(1000000, 9999999);
        myTemp = Path.Combine(myTempFolder, random.ToString());

        try
        {
            // Running a copy inside a new temp folder keeps the source file untouched while the
            // installer runs. File.Copy does not overwrite, so an existing target throws and lands
            // in the catch below.
            Directory.CreateDirectory(myTemp);

            File.Copy(filePath, Path.Combine(myTemp, FileName));

            // From here on, filePath points at the copy, and that copy is what gets launched.
            filePath = Path.Combine(myTemp, FileName);
        }
        catch (Exception ex)
        {
            ShowMessageOnUiThread(owner, "Failed to download update files: \n\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        // Start the child process.
        Process myproc = new Process();

        myproc.StartInfo.FileName = filePath;
        myproc.StartInfo.Arguments = arguments;
        // Failures from Start are not caught here and propagate to the caller's handler.
        myproc.Start();

        return true;
    }

    public static bool ConfirmAndInstallFile(IWin32Window owner, string filePath, string arguments)
    {

        if (ShowMessageOnUiThread(owner, "Update Available! Download Latest Version?", "Update", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
        {
            return InstallUpdateFromFile(owner, filePath, arguments);
        }

        return false;
    }

    /// <summary>
    /// Reads the default value of HKCR\HTTP\shell\open\command, lowercases it and strips the
    /// quotes. It then keeps the text up to the last ".exe". For example, "\"c:\\b\\browser.exe\"
    /// \"%1\"" becomes "c:\\b\\browser.exe". If the key is missing, key is null and the GetValue
    /// call throws, but the finally block still runs.
    /// </summary>
    private static string GetDefaultBrowserPath()
    {
        string browserPath = string.Empty;
        RegistryKey key = null;

        try
        {
            key = Registry.ClassesRoot.OpenSubKey("HTTP\\shell\\open\\command", false);

            browserPath = key.GetValue(null).ToString().ToLower().Replace("\"", "");

            if (!browserPath.EndsWith(".exe"))
                browserPath = browserPath.Substring(0, browserPath.LastIndexOf(".exe") + 4);
        }
        finally
        {
            if (key != null)
                key.Close();
        }

        return browserPath;
    }

    /// <summary>
    /// The download sits outside the try, so network errors propagate. A parse failure shows an
    /// optional message and returns null. An empty string means there is no array, no first release
    /// with a string tag_name, or that release is not newer. Only the first element is checked
    /// before all notes are built, so the newest release must come first.
    /// </summary>
    public static string GetUpdateField(IWin32Window owner, string repository, string currentVersion, bool displayError = true)
    {
        string response = FetchVersionInfo(repository);
        string returnval = string.Empty;

        JSONBaseObject json = null;

        try
        {
            json = JSONBreeze.LoadFromString(response);
        }
        catch (Exception)
        {
            if(displayError)
                ShowMessageOnUiThread(owner, "No Version Information Available: \n " + response, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

            return null;
        }

        if (json != null)
        {
            if (json is JSONArray)
            {
                JSONArray releases = (JSONArray)json;

                if (releases.Items.Count > 0)
                {
                    if (releases.Items[0] is JSONObject)
                    {
                        JSONObject latest = (JSONObject)releases.Items[0];

                        if (latest.Items.ContainsKey("tag_name") && latest.Items["tag_name"] is JSONString)
                        {
                            if (CompareVersions(((JSONString)latest.Items["tag_name"]).Value, currentVersion) == 1)
                            {
                                return BuildReleaseNotes(releases, currentVersion);
                            }
                        }
                    }
                }
            }
        }

        return returnval;
    }

    /// <summary>
    /// Walks every release rather than stopping at the first older one, and appends each release
    /// newer than currentVersion. Entries without a string tag_name or name, or with an empty name,
    /// are skipped.
    /// </summary>
    private static string BuildReleaseNotes(JSONArray releases, string currentVersion)
    {
        string returnval = string.Empty;

        if (releases == null)
            return returnval;

        foreach (JSONBaseObject item in releases.Items)
        {
            if (item is JSONObject)
            {
                JSONObject release = (JSONObject)item;

                if (release.Items.ContainsKey("tag_name") && release.Items["tag_name"] is JSONString)
                {
                    string version = ((JSONString)release.Items["tag_name"]).Value;

                    if (CompareVersions(version, currentVersion) == 1)
                    {
                        if (release.Items.ContainsKey("name") && release.Items["name"] is JSONString)
                        {
                            string notes = ((JSONString)release.Items["name"]).Value;

                            string unicodeEscapePattern = @"\\u[0-9a-fA-F]{4}";
                            notes = new Regex(unicodeEscapePattern).Replace(notes, m => ((char)int.Parse(m.Value.Substring(2), System.Globalization.NumberStyles.HexNumber)).ToString());

                            if (!string.IsNullOrEmpty(notes))
                            {
                                // Each block reads "Version 1.2.3:", a dashed line, the notes, and
                                // then a blank line.
                                returnval = string.Concat(new string[] { returnval, "Version ", version, ":", Environment.NewLine,
                                    "-------------", Environment.NewLine, notes, Environment.NewLine, Environment.NewLine });
                            }
                        }
                    }
                }
            }
        }

        return returnval;
    }

    public static string FetchVersionInfo(string repository)
    {
        // GetUpdateField expects a JSON array, so repository must carry a path whose response is a
        // list of releases.
        return DownloadString(ServerAddress("https://api.github.com/repos/" + repository));
    }

    public static void ProcessUpdateInfo(IWin32Window owner, string repository, string currentVersion, string filePath, string arguments)
    {
        string releaseNotes;

        try
        {
            releaseNotes = GetUpdateField(owner, repository, currentVersion, true);

            // A null result after a parse error and an empty result are both treated here as "no
            // newer version".
            if (string.IsNullOrEmpty(releaseNotes))
            {
                ShowMessageOnUiThread(owner, "Current Version is Up-To-Date!", "Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ConfirmAndInstallUpdate(owner, releaseNotes, filePath, arguments);
        }
        catch (Exception)
        {
            ShowMessageOnUiThread(owner, "Version update Error: \n\n", "Update", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    public static bool ConfirmAndInstallUpdate(IWin32Window owner, string releaseNotes, string filePath, string arguments)
    {
        // Only a Yes result copies and starts the installer.
        if (InputDialog.ShowInputDialog(owner, releaseNotes) == DialogResult.Yes)
        {
            return InstallUpdateFromFile(owner, filePath, arguments);
        }

        return false;
    }

    /// <summary>
    /// When the owner is a Control created on another thread, Invoke runs the box on that control's
    /// thread and waits for it. This is why result is already set when it is returned. With a null
    /// owner or no thread switch needed, the box is shown directly.
    /// </summary>
    public static DialogResult ShowMessageOnUiThread(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        DialogResult result = DialogResult.Cancel;
        MethodInvoker showMessage = delegate () { result = MessageBox.Show(owner, text, caption, buttons, icon); };
        if (owner != null)
        {
            if (owner is Control && ((Control)owner).InvokeRequired)
                ((Control)owner).Invoke(showMessage);
            else
                showMessage();
        }
        else
            showMessage();

        return result;
    }
}
