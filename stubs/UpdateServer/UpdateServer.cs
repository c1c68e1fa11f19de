// Stand-in for the game's update server, which can't be had here: serves the files of a folder over
// HTTP on 127.0.0.1, at the port given on the command line. checkUpdate reaches it through the
// http_proxy setting, so each request names the full URL; the answer is the file at the URL's path
// under the folder, or 404. Usage: UpdateServer PORT FOLDER
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class UpdateServer
{
    private readonly TcpListener listener;
    private readonly string root;

    public UpdateServer(string root, int port)
    {
        this.root = root;
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Stop()
    {
        listener.Stop();
    }

    private void Serve()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = listener.AcceptTcpClient();
            }
            catch (SocketException)
            {
                return;
            }
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    StreamReader reader = new StreamReader(stream);
                    string[] requestLine = (reader.ReadLine() ?? "").Split(' ');
                    while (!string.IsNullOrEmpty(reader.ReadLine()))
                    {
                    }
                    string path = requestLine.Length < 2 ? "" : Path.Combine(root, new Uri(new Uri("http://localhost/"), requestLine[1]).AbsolutePath.TrimStart('/'));
                    byte[] body = File.Exists(path) ? File.ReadAllBytes(path) : Array.Empty<byte>();
                    string status = File.Exists(path) ? "200 OK" : "404 Not Found";
                    stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
                    stream.Write(body);
                }
                catch (IOException)
                {
                }
            }
        }
    }

    public static void Main(string[] args)
    {
        new UpdateServer(args[1], int.Parse(args[0]));
        Console.WriteLine("update server stand-in on 127.0.0.1:" + args[0]);
        Thread.Sleep(Timeout.Infinite);
    }
}
