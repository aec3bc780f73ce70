/*
 * Builds one dump per gauge family from hex and text and checks what each gauge parses. It then
 * saves the gauge through FormMain's private Save and opens it again with buttonOpen_Click,
 * comparing a text snapshot of groups, points and comments taken before and after. Both handlers
 * show real file dialogs and message boxes modally, so Run starts a timer that answers them from
 * inside the handler's own message loop and collects the text of any message box. Bad files are
 * made by cutting or renaming a saved KT file, and bad dumps are fed straight to a constructor.
 * Each round trip works in its own temporary folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;
using Zenderen.Gauges;
using Zenderen.Zenderen_DATA.GUI;

namespace Zenderen.Tests
{
    /// <summary>
    /// Device dumps parsed by the gauges, saved by FormMain.Save and opened by
    /// FormMain.buttonOpen_Click, both through their real (Mono) file dialogs.
    /// </summary>
    public class GaugeTests
    {
        public GaugeTests()
        {
            // Makes sure the desktop folder exists before any dialog opens, so Run never meets a
            // message box that the program did not raise and records it as one.
            Probe.DesktopFolder();
        }

        /// <summary>
        /// Flags for the private instance fields of Mono's dialog and message box forms, read in
        /// Run.
        /// </summary>
        const BindingFlags NP = BindingFlags.Instance | BindingFlags.NonPublic;
        /// <summary>
        /// Code page 1251 encodes all text put into a dump: the Bulat key, the KTU version string
        /// and the HID strings, including the non-ASCII scale text.
        /// </summary>
        static readonly Encoding Cp = Encoding.GetEncoding(1251);

        /// <summary>
        /// Turns two hex characters into one byte, e.g. "7B40" gives 0x7B, 0x40; the length must be
        /// even, as an odd last digit makes Substring throw.
        /// </summary>
        static ArrayList B(string hex)
        {
            ArrayList res = new ArrayList();
            for (int i = 0; i < hex.Length; i += 2)
                res.Add(Convert.ToByte(hex.Substring(i, 2), 16));
            return res;
        }

        /// <summary>Bulat-2 family frame: BE length, header size 8, key, batches, BE sum16.</summary>
        static ArrayList Bulat(string key, string batches)
        {
            ArrayList buf = B("0000" + "0008");
            buf.AddRange(Cp.GetBytes(key));
            buf.AddRange(B(batches));
            // Byte 1 gets the frame's final size, checksum included, e.g. key "Bulat5" with six
            // batch bytes gives 4 + 6 + 6 + 2 = 18. Only this low byte is written, so frames must
            // stay under 256 bytes. It is set before the sum so that the sum covers it.
            buf[1] = (byte)(buf.Count + 2);
            int sum = buf.Cast<byte>().Sum(b => b);
            // The sum goes high byte first; any bits above 0xFFFF are lost in the casts.
            buf.AddRange(new[] { (byte)(sum >> 8), (byte)sum });
            return buf;
        }

        /// <summary>K6C-family HID payloads: memory meta, two batches (2 + 1 records), records.</summary>
        static GaugeBasic Hid(Func<byte[], List<byte[]>, byte[][], GaugeBasic> make, string name, string first)
        {
            // Every string gets a trailing NUL; inside the meta, the "\0" escapes put further NULs
            // between the name, "id7" and "2".
            Func<string, byte[]> z = s => Cp.GetBytes(s + "\0");
            // The batch strings start with 2 and 1, matching the two records of group 0 (first and
            // 13) and the single one of group 1 (7.25).
            return make(z(name + "\0id7\02"), new List<byte[]> { z("2 2020 3 4 2021 5 6"), z("1 2020 3 4 2021 5 6") },
                new[] { z(first), z("13"), z("7.25") });
        }

        /// <summary>
        /// Little-endian words as GaugeK5 reads them: an ignored word, 2 batches, lengths 2 and 1,
        /// then 0x807B, 0xC07B and 0x0005, the first two expected as 1.23 and 12.3, and the closing
        /// FF FF.
        /// </summary>
        const string K5 = "0000020002000100" + "7B807BC00500" + "FFFF";
        /// <summary>
        /// Batch bytes shared by the 1sn and 2b frames, both built with the key Bulat2.
        /// </summary>
        const string Batches = "0004807BC005" + "00024064";
        /// <summary>
        /// Common KTU/KTD body; the kt dump adds its version text as hex after it, the ktd dump
        /// does not.
        /// </summary>
        const string KTU = "0300" + "0200" + "02000000" + "01000500" + "FA000401C800";

        /// <summary>
        /// Factories rather than gauges, so every test case gets a fresh gauge it may edit; k5, k6
        /// and k6e read the same K5 bytes.
        /// </summary>
        static readonly Dictionary<string, Func<GaugeBasic>> Dumps = new Dictionary<string, Func<GaugeBasic>>
        {
            { "1m", () => new GaugeBulat1M(B("7B407D80B80000")) },
            { "1m10", () => new GaugeBulat1M10(Bulat("B1M-10", "0004807BC005")) },
            { "1s", () => new GaugeBulat1S(B("00000400" + "04FF" + "7B407D806440" + "5C0000")) },
            { "1sn", () => new GaugeBulat1SN(Bulat("Bulat2", Batches)) },
            { "2b", () => new GaugeBulat2(Bulat("Bulat2", Batches)) },
            { "5b", () => new GaugeBulat5(Bulat("Bulat5", "0004807BC005")) },
            { "k5", () => new GaugeK5(B(K5)) },
            { "k6", () => new GaugeK6(B(K5)) },
            { "k6e", () => new GaugeK6IE(B(K5)) },
            { "kt", () => new GaugeKTU(B(KTU + BitConverter.ToString(Cp.GetBytes("Zenderen T ver 6.1x\0")).Replace("-", "") + "0000FFFF")) },
            { "ktd", () => new GaugeKTD(B(KTU + "0000FFFF")) },
            { "vd1", () => new GaugeVD1(B("0600020002000100" + "9680F67F0500" + "4131" + "00C10003FFFF")) },
            { "k6c", () => Hid((m, b, r) => new GaugeK6C(m, b, r), "K6-C", "12.5") },
            { "ktc", () => Hid((m, b, r) => new GaugeKT(m, b, r), "KT", "12.5\0HRC сталь нелег.") },
            { "kts", () => Hid((m, b, r) => new GaugeKTS(m, b, r), "KTS", "12.5\0HB") },
        };

        /// <summary>
        /// Calls a FormMain handler; a timer fills and accepts its file dialog and closes (and
        /// records) any message box.
        /// </summary>
        static List<string> Run(FormMain form, string method, string file, params object[] args)
        {
            List<string> shown = new List<string>();
            // Ticks only while a message loop runs, which during Probe.Call means the nested loop
            // of the handler's modal dialog.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Copied to an array because closing a message box changes Application.OpenForms
                // during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToArray())
                {
                    // Mono's dialog form keeps its FileDialog in a private owner field and its
                    // message box form keeps its text in msgbox_text; a form with neither is left
                    // open.
                    FileDialog dialog = f.GetType().GetField("owner", NP)?.GetValue(f) as FileDialog;
                    FieldInfo text = f.GetType().GetField("msgbox_text", NP);
                    if (dialog != null)
                    {
                        ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", NP).GetValue(dialog)).Text = file;
                        ((Button)typeof(FileDialog).GetField("openSaveButton", NP).GetValue(dialog)).PerformClick();
                    }
                    else if (text != null)
                    {
                        // Each box is recorded and closed, so a case expecting none fails on the
                        // returned list instead of hanging on the box.
                        shown.Add((string)text.GetValue(f));
                        f.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                Probe.Call(form, method, args);
            }
            finally
            {
                // Disposed even when the handler throws, so this timer cannot answer dialogs of a
                // later call.
                timer.Dispose();
            }
            return shown;
        }

        static string Dir()
        {
            // A fresh folder per case, deleted by the test at its end.
            string dir = Path.Combine(Path.GetTempPath(), "gauge-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static TabControl Tabs(FormMain form)
        {
            return Probe.Get<TabControl>(form, "tabDevices");
        }

        /// <summary>Saves the gauge as FormMain does, under the extension the save dialog offers.</summary>
        static string Save(FormMain form, GaugeBasic gauge, string dir)
        {
            // The page is built but never added to the form; only Save sees it, and it is disposed
            // right after.
            DevicePage page = new DevicePage(gauge, Probe.Get<FormMain.ToolstripProvider>(form, "toolstripEditProvider"), "");
            // The extension follows the page's gauge type, so a Bulat-1M10 gauge is saved as .1m
            // and a 1SN gauge as .1s.
            string file = Path.Combine(dir, "page." + GaugeTypesStrings.GetFileExtension(page.GetGaugeType(), false));
            // Asserting an empty list makes any message box during the save fail the case.
            Assert.Empty(Run(form, "Save", file, page));
            page.Dispose();
            return file;
        }

        /// <summary>Everything a page shows of a gauge, but its type.</summary>
        static string Snapshot(GaugeBasic g, bool units)
        {
            // Starts with the date as ticks and the page comment, then one comma-joined entry per
            // groups-table row.
            StringBuilder sb = new StringBuilder(g.GetDate().Ticks + "|" + g.comment);
            foreach (DataRow row in g.GetGroupsTable().Rows)
                sb.Append("|" + string.Join(",", row.ItemArray));
            foreach (var ix in g.GetGroups())
            {
                // Per group: its index and comment, plus units and format only when units is true,
                // then every points-table row.
                sb.Append("\n" + ix.ix + " " + ix.group.groupComment + (units ? " " + ix.group.GetUnits() + " " + ix.group.GetFormat() : ""));
                foreach (DataRow row in ix.group.GetPointsTable().Rows)
                    sb.Append("|" + string.Join(",", row.ItemArray));
            }
            return sb.ToString();
        }

        public static IEnumerable<object[]> Families()
        {
            // Each row holds the Dumps key, the gauge type the open should give, and the formatted
            // values expected in group 0.
            yield return new object[] { "1m", GaugeTypes.Bulat_1M, new[] { 12.3f, 1.25f } };
            yield return new object[] { "1m10", GaugeTypes.Bulat_1M, new[] { 12.3f, 5f } };
            yield return new object[] { "1s", GaugeTypes.Bulat_1S, new[] { 12.3f, 1.25f } };
            // A 1S file with the 1SN flag: the open reads it again as 1SN.
            yield return new object[] { "1sn", GaugeTypes.Bulat_1SN, new[] { 12.3f, 5f } };
            yield return new object[] { "2b", GaugeTypes.Bulat_2, new[] { 12.3f, 5f } };
            yield return new object[] { "5b", GaugeTypes.Bulat_5, new[] { 12.3f, 5f } };
            yield return new object[] { "k5", GaugeTypes.Zenderen_K5, new[] { 1.23f, 12.3f } };
            yield return new object[] { "k6", GaugeTypes.Zenderen_K6, new[] { 1.23f, 12.3f } };
            yield return new object[] { "k6e", GaugeTypes.Zenderen_K6ie, new[] { 1.23f, 12.3f } };
            yield return new object[] { "kt", GaugeTypes.Zenderen_TU, new[] { 25f, 26f } };
            yield return new object[] { "ktd", GaugeTypes.Zenderen_TD, new[] { 25f, 26f } };
            yield return new object[] { "vd1", GaugeTypes.Zenderen_VD1, new[] { 1.5f, -10f } };
            yield return new object[] { "k6c", GaugeTypes.Zenderen_K6c, new[] { 12.5f, 13f } };
            yield return new object[] { "ktc", GaugeTypes.Zenderen_T, new[] { 12.5f, 13f } };
            yield return new object[] { "kts", GaugeTypes.Zenderen_TS, new[] { 12.5f, 13f } };
        }

        [Theory]
        [MemberData(nameof(Families))]
        public void SavedPageOpensInNewTabWithSameGroupsPointsAndComment(string family, GaugeTypes opened, float[] first)
        {
            GaugeBasic gauge = Dumps[family]();
            DataTable points = gauge.GetGroup(0).GetPointsTable();
            // The formatted column shows the dump was parsed as the family expects before anything
            // is saved.
            Assert.Equal(first, points.Rows.Cast<DataRow>().Select(r => (float)r["formatted"]));
            // Bulat-1M, Bulat-1M10 and Bulat-5 dumps give one group; the others give two.
            Assert.Equal(family.StartsWith("1m") || family == "5b" ? 1 : 2, gauge.GetGroupNum());
            if (family.StartsWith("kt"))
                // The scale: KTU/KTD by the dump's code, KT/KTS by the key in the batch's first record.
                Assert.Equal(family == "kts" ? "HB" : "HRC", gauge.GetGroup(0).GetUnits());
            // A user edit, an excluded point, page and batch comments.
            points.Rows[0]["final"] = 99.5f;
            // isEdited is set by hand, as the points grid sets it on a typed value.
            points.Rows[0]["isEdited"] = true;
            points.Rows[1]["isActive"] = false;
            // A line break and non-ASCII text in the comment must survive the file.
            gauge.comment = "Комментарий\nline 2";
            gauge.GetGroup(0).groupComment = "batch";
            // Bulat-1M10 files are Bulat-1M files: same values, shown with Bulat-1M units and format.
            string expected = Snapshot(gauge, family != "1m10");

            string dir = Dir();
            using (FormMain form = new FormMain())
            {
                string file = Save(form, gauge, dir);
                // Every family saves under its own key as extension, except 1M10 (saved as .1m)
                // and 1SN (saved as .1s).
                Assert.Equal(family == "1m10" ? "1m" : family == "1sn" ? "1s" : family, Path.GetExtension(file).Substring(1));
                Assert.Empty(Run(form, "buttonOpen_Click", file, form, EventArgs.Empty));

                // Exactly one tab, since the page used for saving was never added.
                DevicePage page = Assert.IsType<DevicePage>(Assert.Single(Tabs(form).TabPages.Cast<TabPage>()));
                Assert.Equal(file, page.GetFileName());
                Assert.Equal(opened, page.GetGaugeType());
                // Units are left out for 1m10 on both sides, matching the snapshot taken before
                // saving.
                Assert.Equal(expected, Snapshot(page.GetGauge(), family != "1m10"));
            }
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Each row: how many bytes of the saved KT file to keep (0 keeps all), the extension to
        /// open it under, and the name of the expected message property.
        /// </summary>
        public static IEnumerable<object[]> BadFiles()
        {
            // Cut in the common section, cut after it (80 bytes) in KT's scale keys, another
            // gauge's extension, an extension of no gauge.
            yield return new object[] { 10, "ktc", "DataFileCorruptedException" };
            yield return new object[] { 80, "ktc", "DataFileCorruptedException" };
            yield return new object[] { 0, "kts", "WrongReadFileExtensionException" };
            // No gauge owns txt, so its message comes from the GUI strings, not the gauge strings.
            yield return new object[] { 0, "txt", "ErrorOpenFile" };
        }

        [Theory]
        [MemberData(nameof(BadFiles))]
        public void BadFileShowsTheProgramsMessageAndOpensNoTab(int cutAt, string ext, string message)
        {
            string dir = Dir();
            using (FormMain form = new FormMain())
            {
                // The KT gauge saves as .ktc, so in both cut cases bad is the saved file itself,
                // overwritten with its first bytes.
                string file = Save(form, Dumps["ktc"](), dir), bad = Path.ChangeExtension(file, ext);
                byte[] bytes = File.ReadAllBytes(file);
                File.WriteAllBytes(bad, cutAt == 0 ? bytes : bytes.Take(cutAt).ToArray());

                // Exactly one message box must appear.
                string shown = Assert.Single(Run(form, "buttonOpen_Click", bad, form, EventArgs.Empty));
                // Expected text is read from the resource class's non-public static property of
                // that name, so it matches whatever the program itself would show.
                Type strings = ext == "txt" ? typeof(strings_GUI) : typeof(GaugeException).Assembly.GetType("Zenderen.Gauges.strings_Gauges");
                Assert.Equal(strings.GetProperty(message, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null), shown);
                // A failed open must add no tab.
                Assert.Empty(Tabs(form).TabPages);
            }
            Directory.Delete(dir, true);
        }

        [Theory]
        [InlineData("7B407D80B90000", "CheckSumError")]
        [InlineData("000000", "EmptyDatagramException")]
        public void BadDumpThrowsGaugeException(string dump, string message)
        {
            // The checksum case differs from the valid 1m dump only in its fifth byte, B9 instead
            // of B8.
            GaugeException e = Assert.Throws<GaugeException>(() => new GaugeBulat1M(B(dump)));
            Assert.Equal(typeof(strings_Gauges).GetProperty(message, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null), e.Message);
        }
    }
}
