// Stand-in for the company's back-office SOAP web service (DNPCESERVIS/service.asmx):
// the console start. Usage: mono DnpceServis.exe PORT [dbfile]
// It listens on 127.0.0.1:PORT only and keeps what it receives in its own SQLite file
// (default DnpceServis.db3 in the current folder).
using System;
using System.Threading;

namespace DnpceServis
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port) || port < 1 || port > 65535)
            {
                Console.Error.WriteLine("Kullanım: mono DnpceServis.exe PORT [veritabanı dosyası]");
                return 2;
            }
            string dbPath = args.Length > 1 ? args[1] : "DnpceServis.db3";

            Sunucu sunucu = new Sunucu();
            sunucu.Start(port, dbPath);
            Console.WriteLine("DnpceServis dinliyor: " + sunucu.Url + "  veri: " + System.IO.Path.GetFullPath(dbPath));

            // It runs until stopped (Ctrl+C or kill); each answer is sent only after its data is committed.
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
