using System;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using Xunit;

using SendToClipboardWin.FileManagement;

namespace SendToClipboardWin.Tests
{
    /// <summary>
    /// The program's jobs, each run as a user runs it: the built exe in a process of its own, under
    /// the display and clipboard manager that tests/run.sh starts. They share the clipboard, so they
    /// stay in this one class, which xunit runs one test at a time.
    /// </summary>
    public class ProgramTests
    {
        [Fact]
        public void CopiesTextThatOutlivesTheProgram()
        {
            string sDir = NewInstall();
            // The extension is compared upper-cased, so a mixed-case one counts as TXT.
            string sFile = WriteFile(sDir, "notes.TxT", "first line\nsecond line\n");

            Run(sDir, sFile);

            Assert.Equal("first line\nsecond line\n", ReadClipboard());
        }

        [Fact]
        public void ReadsBackTheSettingsFile()
        {
            string sDir = NewInstall();
            string sTxtFile = WriteFile(sDir, "notes.txt", "text");
            string sCsvFile = WriteFile(sDir, "table.csv", "a,b\n1,2\n");

            Run(sDir, sTxtFile);
            string configFilePath = Path.Combine(sDir, "FileExtensions.xml");
            FileExtensionCollection aryExtensions;
            using (FileStream objFileStream = new FileStream(configFilePath, FileMode.Open))
            {
                aryExtensions = (FileExtensionCollection)new XmlSerializer(typeof(FileExtensionCollection)).Deserialize(objFileStream);
            }
            Assert.Equal("TXT", ((FileExtension)Assert.Single(aryExtensions)).Extension);

            File.WriteAllText(configFilePath, File.ReadAllText(configFilePath).Replace("<Extension>TXT</Extension>", "<Extension>CSV</Extension>"));
            Run(sDir, sCsvFile);
            Assert.Equal("a,b\n1,2\n", ReadClipboard());
            RunAndPressOk(sDir, sTxtFile);
        }

        [Fact]
        public void AsksForAPathWhenNoneIsGiven()
        {
            string sDir = NewInstall();

            RunAndPressOk(sDir, "");

            Assert.False(File.Exists(Path.Combine(sDir, "FileExtensions.xml")));
        }

        [Fact]
        public void RefusesAMissingFileAndKeepsTheClipboard()
        {
            string sDir = NewInstall();
            Command("bash", "-c \"printf held | xclip -i -selection clipboard >/dev/null 2>&1\"");

            RunAndPressOk(sDir, Path.Combine(sDir, "missing.txt"));

            Assert.Equal("held", ReadClipboard());
        }

        // A fresh folder with its own copy of the exe and its .config, so no settings file is there yet.
        static string NewInstall()
        {
            string sDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(sDir);
            foreach (string sName in new string[] { "SendToClipboardWin.exe", "SendToClipboardWin.exe.config" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sName), Path.Combine(sDir, sName));
            }
            return sDir;
        }

        static string WriteFile(string sDir, string sName, string sText)
        {
            string sFile = Path.Combine(sDir, sName);
            File.WriteAllText(sFile, sText);
            return sFile;
        }

        static Process Start(string sDir, string sFile)
        {
            ProcessStartInfo objStartInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(sDir, "SendToClipboardWin.exe") + "\" " + sFile);
            objStartInfo.UseShellExecute = false;
            objStartInfo.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(objStartInfo);
        }

        // The program ends by itself, with no message box, once the text is copied.
        static void Run(string sDir, string sFile)
        {
            Process objProcess = Start(sDir, sFile);
            Finish(objProcess, objProcess.WaitForExit(20000));
        }

        // The program shows a message box and ends once its OK button is pressed.
        static void RunAndPressOk(string sDir, string sFile)
        {
            Process objProcess = Start(sDir, sFile);
            string sButton = Command("xdotool", "search --sync --onlyvisible --name ^OK$").Trim();
            Command("xdotool", "mousemove --window " + sButton + " 20 10 click 1");
            Finish(objProcess, objProcess.WaitForExit(20000));
        }

        static void Finish(Process objProcess, bool blnExited)
        {
            if (!blnExited)
            {
                objProcess.Kill();
            }
            Assert.True(blnExited, "the program did not end");
            Assert.Equal(0, objProcess.ExitCode);
        }

        static string ReadClipboard()
        {
            return Command("xclip", "-o -selection clipboard");
        }

        static string Command(string sFile, string sArguments)
        {
            ProcessStartInfo objStartInfo = new ProcessStartInfo(sFile, sArguments);
            objStartInfo.UseShellExecute = false;
            objStartInfo.RedirectStandardOutput = true;
            Process objProcess = Process.Start(objStartInfo);
            bool blnExited = objProcess.WaitForExit(20000);
            if (!blnExited)
            {
                objProcess.Kill();
            }
            Assert.True(blnExited, sFile + " " + sArguments + " did not end");
            return objProcess.StandardOutput.ReadToEnd();
        }
    }
}
