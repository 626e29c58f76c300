/*
 * Checks the Sftp, SftpOptions and SftpDestFiles wrappers against in-process SFTP server objects.
 * Each test builds server objects and wraps them, then asserts on what the wrappers read or on
 * what the server objects hold afterwards.
 */
using System;
using CrystalDecisions.Enterprise;
using CrystalDecisions.Enterprise.Dest;
using SftpServer;
using Xunit;

public class SftpTests
{
    /// <summary>
    /// Titles and descriptions exist for 1033 and 1031 only, and 1033 is the fallback locale, so
    /// any other locale id exercises the empty and fallback answers.
    /// </summary>
    private static SftpPlugin NewPlugin()
    {
        var server = new SftpPlugin { DefaultLocale = 1033 };
        server.Titles[1033] = "Sales";
        server.Titles[1031] = "Umsatz";
        server.Descriptions[1033] = "Daily sales";
        server.Descriptions[1031] = "Umsatz des Tages";
        return server;
    }

    [Fact]
    public void Sftp_ReadsTitlesAndDescriptionsPerLocale_AndFallsBackOnlyWhenAsked()
    {
        using (var sftp = new Sftp(NewPlugin().ToPluginInterface()))
        {
            Assert.Equal("Sales", sftp.GetMLTitle(1033));
            Assert.Equal("Umsatz", sftp.GetMLTitle(1031));
            Assert.Equal("Daily sales", sftp.GetMLDescription(1033));
            Assert.Equal("Umsatz des Tages", sftp.GetMLDescription(1031));
            // 1036 has no entry, so without fallback the server answers an empty string, and with
            // fallback it gives the 1033 text.
            Assert.Equal("", sftp.GetMLTitleEx(1036, false));
            Assert.Equal("Sales", sftp.GetMLTitleEx(1036, true));
            Assert.Equal("", sftp.GetMLDescriptionEx(1036, false));
            Assert.Equal("Daily sales", sftp.GetMLDescriptionEx(1036, true));
        }
    }

    [Fact]
    public void Sftp_GetDeltaEx_GivesTheDeltaOfThoseFlags()
    {
        var server = NewPlugin();
        // Delta texts are keyed by the flags value, so each flag maps to its own text.
        server.Deltas[1] = "title changed";
        server.Deltas[2] = "files changed";
        using (var sftp = new Sftp(server.ToPluginInterface()))
        {
            Assert.Equal("title changed", sftp.GetDeltaEx(1));
            Assert.Equal("files changed", sftp.GetDeltaEx(2));
        }
    }

    [Fact]
    public void Sftp_GetFiles_WrapsTheCollectionOrGivesNull()
    {
        var server = NewPlugin();
        server.Files["en"] = new FileCollection();
        server.SourceFiles = new FileCollection();
        using (var sftp = new Sftp(server.ToPluginInterface()))
        {
            Assert.IsType<Files>(sftp.GetFilesEx("en", default(CeLocaleOptions)));
            // No collection is registered under "fr", so the server hands back a null interface
            // pointer and the wrapper gives null.
            Assert.Null(sftp.GetFilesEx("fr", default(CeLocaleOptions)));
            Assert.IsType<Files>(sftp.GetSourceFiles(default(CeLocaleOptions)));
        }
    }

    [Fact]
    public void Sftp_RefusesAPluginThatIsNotSftp()
    {
        // This plugin answers the destination plugin interface alone, so asking it for the SFTP
        // interface fails and the Sftp constructor throws.
        PluginInterface other = new ServerPlugin().ToPluginInterface();
        Assert.Throws<InvalidCastException>(() => new Sftp(other));
    }

    [Fact]
    public void SftpOptions_SettingsSetThroughOneWrapperAreReadThroughAnother()
    {
        DestinationOptions options = new SftpPluginOptions().ToDestinationOptions();
        using (var first = new SftpOptions(options))
        {
            first.ServerName = "sftp.example.org";
            first.Port = 2222;
            first.UserName = "reports";
            first.Password = "secret";
            first.Account = "billing";
            first.Fingerprint = "ssh-rsa 2048 aa:bb";
        }
        // The values outlive the first wrapper because they are stored on the server options
        // object, which the second wrapper reaches through the same DestinationOptions.
        using (var second = (SftpOptions)options)
        {
            Assert.Equal("sftp.example.org", second.ServerName);
            Assert.Equal(2222, second.Port);
            Assert.Equal("reports", second.UserName);
            Assert.Equal("secret", second.Password);
            Assert.Equal("billing", second.Account);
            Assert.Equal("ssh-rsa 2048 aa:bb", second.Fingerprint);
        }
    }

    [Fact]
    public void SftpOptions_PasswordCheckAndClearServerInfo()
    {
        using (var options = new SftpOptions(new SftpPluginOptions().ToDestinationOptions()))
        {
            // A new options object starts with an empty password.
            Assert.False(options.isPasswordNotEmpty());
            options.ServerName = "sftp.example.org";
            options.Port = 2222;
            options.Password = "secret";
            Assert.True(options.isPasswordNotEmpty());

            // ClearServerInfo empties the strings and zeroes Port on the server object.
            options.ClearServerInfo();
            Assert.False(options.isPasswordNotEmpty());
            Assert.Equal("", options.ServerName);
            Assert.Equal(0, options.Port);
            Assert.Equal("", options.Password);
        }
    }

    [Fact]
    public void SftpDestFiles_AddIndexAndDeleteByPositionOrName()
    {
        var server = new SftpPluginOptions();
        using (var options = new SftpOptions(server.ToDestinationOptions()))
        using (SftpDestFiles files = options.DestinationFiles)
        {
            files.Add("a.pdf");
            files.Add("b.pdf");
            files.Add("c.pdf");
            files.Add("d.pdf");
            Assert.Equal(4, files.Count);
            // Positions are 1-based, so 2 is the second name added, and an index may also be a
            // file name.
            Assert.Equal("b.pdf", files[2]);
            Assert.Equal("c.pdf", files["c.pdf"]);

            files.Delete("b.pdf");
            // After removing b.pdf the list is a, c, d, and position 1 then removes a.pdf, leaving
            // c and d.
            files.Delete(1);
            Assert.Equal(2, files.Count);
        }
        // Reading Names straight from the server object shows that the deletions reached it and
        // not just the wrapper.
        Assert.Equal(new[] { "c.pdf", "d.pdf" }, server.DestinationFiles.Names);
    }

    [Fact]
    public void Dispose_MakesMembersThrow_AndASecondDisposeDoesNothing()
    {
        PluginInterface plugin = NewPlugin().ToPluginInterface();
        var sftp = new Sftp(plugin);
        sftp.Dispose();
        Assert.Throws<ObjectDisposedException>(() => sftp.GetMLTitle(1033));
        sftp.Dispose();
        // The server object keeps its own reference, so releasing one wrapper's reference leaves
        // the plugin usable by a new Sftp.
        using (var again = new Sftp(plugin))
            Assert.Equal("Sales", again.GetMLTitle(1033));

        var options = new SftpOptions(new SftpPluginOptions().ToDestinationOptions());
        SftpDestFiles files = options.DestinationFiles;
        files.Dispose();
        Assert.Throws<ObjectDisposedException>(() => files.Count);
        files.Dispose();
        options.Dispose();
        Assert.Throws<ObjectDisposedException>(() => options.ServerName);
        options.Dispose();
    }
}
