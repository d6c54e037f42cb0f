/*
 * Checks the Android plugins against real local endpoints. The UDP socket sends to and hears from
 * a loopback server. The file system keeps the bootstrap settings file for a single read, and it
 * keeps a downloaded APK apart from the shared Downloads folder.
 */
using System.Net;
using System.Net.Sockets;
using TaxiTabletUniversal.Plugins.Droid;

namespace TaxiTabletUniversal.Tests.PluginsDroid;

/// <summary>
/// Runs in the AppState collection, one class after another with the tests that use the started
/// app's shared state.
/// </summary>
[Collection("AppState")]
public class PluginsDroidTests
{
    [Fact]
    public async Task UdpSocket_sends_to_the_server_and_raises_what_it_answers()
    {
        // Port 0 lets the system choose a free port, which is read back below for the socket to
        // connect to.
        using var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        using var socket = new MvxDroidUdpSocket();
        var answered = new TaskCompletionSource<byte[]>();
        // TrySetResult keeps only the first datagram the socket raises.
        socket.DataReceived += (_, data) => answered.TrySetResult(data);

        Assert.True(await socket.TryConnect("127.0.0.1", ((IPEndPoint)server.Client.LocalEndPoint!).Port));
        Assert.True(await socket.SendUdpData([1, 2, 3]));
        var received = await server.ReceiveAsync().WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Equal([1, 2, 3], received.Buffer);

        // The answer goes to the endpoint the socket sent from, so it has to come back on the same
        // socket.
        await server.SendAsync(new byte[] { 4, 5 }, received.RemoteEndPoint);
        Assert.Equal([4, 5], await answered.Task.WaitAsync(TimeSpan.FromSeconds(5)));
    }

    [Fact]
    public void FileSystem_stores_the_bootstrap_file_and_reads_it_once()
    {
        var fileSystem = new MvxDroidFileSystem();
        // This read takes away any bootstrap file left behind, so the first write below starts
        // from none.
        fileSystem.RetrieveBootstrapSettingsFile();
        try
        {
            Assert.True(fileSystem.WriteBootstrapSettingsFile("127.0.0.1", 8300, 2020));
            // While a file is stored, a second write returns false and leaves the first one's
            // values in place.
            Assert.False(fileSystem.WriteBootstrapSettingsFile("127.0.0.2", 8301, 2021));

            // The stored fields are joined by '|', with one after the last field as well.
            Assert.Equal("127.0.0.1|8300|2020|", fileSystem.RetrieveBootstrapSettingsFile());
            // The first read used the file up, so this read gets an empty string.
            Assert.Equal("", fileSystem.RetrieveBootstrapSettingsFile());
        }
        finally
        {
            fileSystem.RetrieveBootstrapSettingsFile(); // none is left, as on a fresh device
        }
    }

    [Fact]
    public async Task FileSystem_keeps_the_apk_it_downloaded_though_another_app_writes_to_Downloads()
    {
        using var server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:47410/");
        server.Start();
        // Serves a single request with the three bytes 1, 2, 3.
        var served = Task.Run(async () =>
        {
            var context = await server.GetContextAsync();
            await context.Response.OutputStream.WriteAsync(new byte[] { 1, 2, 3 });
            context.Response.Close();
        });
        var fileSystem = new MvxDroidFileSystem();
        var sharedDownloads = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads).AbsolutePath;
        try
        {
            Assert.True(await fileSystem.TryDownloadApkAsync("99.0.1", "http://127.0.0.1:47410/update.apk"));
            await served;
            // Other bytes written under the same name to shared Downloads must not change what the
            // app reads below.
            File.WriteAllBytes(Path.Combine(sharedDownloads, "99.0.1.apk"), [6, 6, 6]);

            using var apk = new MemoryStream();
            using (var stream = fileSystem.GetApkStream("99.0.1"))
            {
                stream.CopyTo(apk);
            }
            Assert.Equal([1, 2, 3], apk.ToArray());
        }
        finally
        {
            // Both copies are removed so later runs start without them.
            fileSystem.DeleteApk("99.0.1");
            File.Delete(Path.Combine(sharedDownloads, "99.0.1.apk"));
        }
    }
}
