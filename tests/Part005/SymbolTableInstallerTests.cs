/*
 * Runs the installer's Main through reflection against a registry kept as folders under a
 * temporary MONO_REGISTRY_PATH. It checks how many times the symbol table text gets appended to
 * each language's Gtol.sym file. NewSoftwareKey empties the software key. AddKey and AddVersion
 * build version keys with a Setup key whose values.xml holds the install folder, and NewInstall
 * makes an install folder with one file per language. RunProgram returns the message boxes the
 * program shows.
 */
using System;
using System.IO;
using System.Linq;
using Tests.Helpers;
using Xunit;

namespace Tests.Part005
{
    /// <summary>
    /// The installer program (003 calling 005) against a registry laid out in files as Mono keeps it
    /// (MONO_REGISTRY_PATH). Mono opens keys by lower-case folder names; a link named as on Windows
    /// stands beside each, so that the program's case-sensitive "SolidWorks" match finds it.
    /// Mono keeps a key's values once read, so each test names its versions anew.
    /// </summary>
    public class SymbolTableInstallerTests
    {
        /// <summary>
        /// One root per run; the static constructor points MONO_REGISTRY_PATH at it before any case
        /// runs the program.
        /// </summary>
        private static readonly string RegistryRoot = Path.Combine(Path.GetTempPath(), "ig-registry-" + Guid.NewGuid().ToString("N"));
        private static readonly string Software = Path.Combine(RegistryRoot, "LocalMachine", "software");
        /// <summary>
        /// The table text is read from the library assembly's resources, so Count can look for
        /// exactly what the program is expected to append.
        /// </summary>
        private static readonly string Table = new System.Resources.ResourceManager("IGSymbolsAdder_SW.Properties.Resources",
            typeof(IGSymbolsAdder_SW.IGSymbolsAdder_SW).Assembly).GetString("IGSymbolTable");

        /// <summary>
        /// libc's symlink returns 0 on success; here it gives a lower-case key folder a second,
        /// mixed-case name.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int symlink(string target, string link);

        static SymbolTableInstallerTests()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", RegistryRoot);
        }

        private static string NewSoftwareKey()
        {
            // Deleting and recreating the software key gives each case an empty key; version names
            // still differ between cases because Mono keeps values once read.
            if (Directory.Exists(Software))
            {
                Directory.Delete(Software, true);
            }
            Directory.CreateDirectory(Software);
            return Software;
        }

        /// <summary>Adds a key named as on Windows: a lower-case folder and a link with the name.</summary>
        private static string AddKey(string parent, string name)
        {
            string dir = Path.Combine(parent, name.ToLowerInvariant());
            Directory.CreateDirectory(dir);
            // A name that is already lower case needs no link, since the folder has that name.
            if (name != name.ToLowerInvariant())
            {
                Assert.Equal(0, symlink(dir, Path.Combine(parent, name)));
            }
            return dir;
        }

        private static void AddVersion(string swKey, string version, string folder)
        {
            string setup = AddKey(AddKey(swKey, version), "Setup");
            if (folder != null)
            {
                // A values.xml in Mono's form with one string value for the install folder. With
                // folder null, the Setup key has no such value.
                File.WriteAllText(Path.Combine(setup, "values.xml"),
                    "<values><value name=\"SolidWorks Folder\" type=\"string\">" + folder + "</value></values>");
            }
        }

        private static string NewInstall(params string[] languages)
        {
            string folder = Path.Combine(Path.GetTempPath(), "sw-" + Guid.NewGuid().ToString("N"));
            foreach (string lang in languages)
            {
                Directory.CreateDirectory(Path.Combine(folder, "lang", lang));
                // Each file starts with a short header line and no table.
                File.WriteAllText(Path.Combine(folder, "lang", lang, "Gtol.sym"), "#ISO,ISO symbols\n");
            }
            // A trailing separator is added; Gtol's Path.Combine still works with it.
            return folder + "/";
        }

        private static string Gtol(string install, string lang)
        {
            return Path.Combine(install, "lang", lang, "Gtol.sym");
        }

        private static int Count(string text, string part)
        {
            int n = 0;
            // Each search restarts one character after the last hit, so overlapping matches count
            // too; text without the part gives 0.
            for (int i = text.IndexOf(part, StringComparison.Ordinal); i >= 0; i = text.IndexOf(part, i + 1, StringComparison.Ordinal))
            {
                n++;
            }
            return n;
        }

        private static System.Collections.Generic.List<string> RunProgram()
        {
            // Main is private and static and is found by assembly-qualified type name; passing
            // true makes GetType throw instead of returning null.
            var main = Type.GetType("IGSymbolsAdder_SW_App.Program, IGSymbolsAdderSWApp", true).GetMethod("Main",
                System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            // Main gets an empty argument array; the returned list holds each message box text in
            // order.
            return Dialogs.CaptureMessageBoxes(() => main.Invoke(null, new object[] { new string[0] }));
        }

        [Fact]
        public void AppendsTableOnceToEveryLanguageOfEveryVersion_AndListsFilesItCannotChange()
        {
            string sw = AddKey(NewSoftwareKey(), "SolidWorks");
            // A sibling key that the program is expected to ignore.
            AddKey(Software, "Other");
            string first = NewInstall("english", "german");
            string second = NewInstall("english", "french");
            AddVersion(sw, "SolidWorks 2018 A", first);
            AddVersion(sw, "SolidWorks 2019 A", second);
            // The German file already holds the table once, so the run must not add it again.
            File.AppendAllText(Gtol(first, "german"), Table + "\n");

            // One file is held open by another writer: it can be read but not changed.
            using (new FileStream(Gtol(second, "french"), FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The French file is held open read-only with FileShare.Read, so opening it to
                // append fails. The one message names that file, and the other files are still
                // written.
                var messages = RunProgram();
                Assert.Single(messages);
                Assert.Contains("french", messages[0]);
                Assert.Contains("couldn't open for append text", messages[0]);
            }
            Assert.Equal(1, Count(File.ReadAllText(Gtol(first, "english")), Table));
            Assert.Equal(1, Count(File.ReadAllText(Gtol(first, "german")), Table));
            Assert.Equal(1, Count(File.ReadAllText(Gtol(second, "english")), Table));
            Assert.Equal(0, Count(File.ReadAllText(Gtol(second, "french")), Table));

            // A second run appends nothing more, and now reaches the freed file.
            Assert.Empty(RunProgram());
            // The second run shows no message. Files that already hold the table stay at one copy,
            // and the freed French file gets its single copy.
            Assert.Equal(1, Count(File.ReadAllText(Gtol(first, "english")), Table));
            Assert.Equal(1, Count(File.ReadAllText(Gtol(second, "english")), Table));
            Assert.Equal(1, Count(File.ReadAllText(Gtol(second, "french")), Table));
        }

        [Fact]
        public void WithoutSolidWorksKey_NothingIsReported()
        {
            // A software key holding only other keys; the program shows no message.
            AddKey(AddKey(NewSoftwareKey(), "Microsoft"), "Windows");
            Assert.Empty(RunProgram());
        }

        [Fact]
        public void VersionsWithoutSetupOrFolderValue_AreSkipped()
        {
            string sw = AddKey(NewSoftwareKey(), "SolidWorks");
            string good = NewInstall("english");
            // Three versions: one without Setup, one with Setup but no folder value, and one
            // complete. Only the complete one's file is changed, and none of them causes a
            // message.
            AddKey(sw, "SolidWorks 2020 B");
            AddVersion(sw, "SolidWorks 2021 B", null);
            AddVersion(sw, "SolidWorks 2022 B", good);
            Assert.Empty(RunProgram());
            Assert.Equal(1, Count(File.ReadAllText(Gtol(good, "english")), Table));
        }
    }
}
