/*
 * Checks datosConversion's loading, saving and table-list quoting against an ini file written into
 * a fresh temporary folder. xUnit builds a new instance for every test, so each test gets its own
 * folder, while datosConversion's static state carries over between tests.
 */
using System;
using System.IO;
using Xunit;

namespace Converter.Tests
{
    public class datosConversionTests
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        private void WriteIni(string integrated)
        {
            Directory.CreateDirectory(Path.Combine(folder, "ini"));
            // The [Other] section repeats SqlAddress to check that only [sqlconverter] is read,
            // and the padded value checks trimming.
            File.WriteAllLines(Path.Combine(folder, "ini", "SqlConverter.ini"), new[] {
                "[sqlconverter]", "SqlAddress = server1 ", "Integrated=" + integrated, "PassLite=", "FTPPort=abc", "[Other]", "SqlAddress=other" });
        }

        [Fact]
        public void LoadReadsTheFields()
        {
            WriteIni("true");
            datosConversion.DirectRun = true;
            datosConversion.LoadConfig(folder);
            Assert.Equal("server1", datosConversion.SqlAddress);
            Assert.True(datosConversion.Integrated);
            // UserDB is absent from the file and is expected back as "", while the present but
            // empty PassLite is expected as null.
            Assert.Equal("", datosConversion.UserDB);
            Assert.Null(datosConversion.PassLite);
            Assert.Equal(0, datosConversion.FtpPort);
            // Loading is expected to reset DirectRun, which was set to true just before.
            Assert.False(datosConversion.DirectRun);
        }

        [Fact]
        public void SaveThenLoadGivesTheValuesBack()
        {
            WriteIni("True");
            datosConversion.LoadConfig(folder);
            datosConversion.SqlAddress = "server2";
            datosConversion.FtpPort = 2121;
            datosConversion.OnlyThisTables = "a,b";
            datosConversion.SaveConfig();
            datosConversion.LoadConfig(folder);
            Assert.Equal("server2", datosConversion.SqlAddress);
            Assert.Equal(2121, datosConversion.FtpPort);
            Assert.Equal("a,b", datosConversion.OnlyThisTables);
        }

        [Fact]
        public void GetInTablesQuotesEachTable()
        {
            datosConversion.OnlyThisTables = "a,b'c";
            // The embedded quote is doubled, as in SQL string literals.
            Assert.Equal("'a','b''c'", datosConversion.GetInTables());
            datosConversion.OnlyThisTables = "";
            Assert.Equal("", datosConversion.GetInTables());
        }

        [Fact]
        public void LoadRefusesAnIntegratedThatIsNotABool()
        {
            WriteIni("yes");
            Assert.Throws<FormatException>(() => datosConversion.LoadConfig(folder));
        }
    }
}
