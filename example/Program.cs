/*
 * Builds an SFTP plugin and its options as the server would hand them to a caller. It reads
 * localized texts through Sftp, then sets connection details and a destination file list through
 * SftpOptions, printing each result.
 */
using System;
using CrystalDecisions.Enterprise;
using CrystalDecisions.Enterprise.Dest;
using SftpServer;

public static class Program
{
    public static void Main()
    {
        // The server's part: a stand-in SFTP plugin and its options (stubs/SftpServer.cs).
        var server = new SftpPlugin { DefaultLocale = 1033 };
        server.Titles[1033] = "Nightly sales";
        server.Titles[1031] = "Umsatz der Nacht";
        server.Descriptions[1033] = "Sales reports sent each night";
        server.Descriptions[1031] = "Jede Nacht gesendete Berichte";
        PluginInterface plugin = server.ToPluginInterface();
        DestinationOptions options = new SftpPluginOptions().ToDestinationOptions();

        // The caller's part.
        using (var sftp = new Sftp(plugin))
        {
            Console.WriteLine("Title (1031): " + sftp.GetMLTitle(1031));
            // No 1036 title exists, so with fallback the title of the server's DefaultLocale 1033,
            // "Nightly sales", is printed.
            Console.WriteLine("Title (1036, fallback): " + sftp.GetMLTitleEx(1036, true));
            Console.WriteLine("Description (1033): " + sftp.GetMLDescription(1033));
        }
        using (var sftpOptions = (SftpOptions)options)
        {
            sftpOptions.ServerName = "sftp.example.org";
            sftpOptions.Port = 2222;
            sftpOptions.UserName = "reports";
            sftpOptions.Password = "secret";
            Console.WriteLine("Server: " + sftpOptions.UserName + "@" + sftpOptions.ServerName + ":" + sftpOptions.Port);
            Console.WriteLine("Password set: " + sftpOptions.isPasswordNotEmpty());

            using (SftpDestFiles files = sftpOptions.DestinationFiles)
            {
                files.Add("sales.pdf");
                files.Add("stock.pdf");
                files.Add("staff.pdf");
                // Names start as sales, stock, staff. Deleting by name leaves sales, staff, and
                // deleting 1-based position 1 leaves only staff.pdf, so one file is printed.
                files.Delete("stock.pdf");
                files.Delete(1);
                Console.WriteLine("Files: " + files.Count);
                for (int position = 1; position <= files.Count; position++)
                    Console.WriteLine("  " + position + ": " + files[position]);
            }

            // The options object empties every string setting and sets Port to 0, so the password
            // check below prints False.
            sftpOptions.ClearServerInfo();
            Console.WriteLine("Password set after ClearServerInfo: " + sftpOptions.isPasswordNotEmpty());
        }
    }
}
