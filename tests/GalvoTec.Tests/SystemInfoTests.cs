/*
 * Tests how sensor readings from sensors.txt under Root reach the six info slots, their tiles and
 * the screen preview. Each test writes its own sensor lines, starts the editor with fbl=0 and
 * drives it through ThemeSetting codes, PlayStep or GetSystemInfoVal, then checks slot names, tile
 * fields and preview values. SetUp keeps the file's text and TearDown restores it and resets
 * myWendu, so one test's sensors and temperature unit don't carry into the next.
 */
using System.IO;
using System.Linq;
using GalvoTec.DCUserControl;
using GalvoTec.ValleTra;
using NUnit.Framework;

namespace GalvoTec.Tests
{
    public class SystemInfoTests : EditorFixture
    {
        UCXiTongXinXi Info { get { return Field<UCThemeSetting>(editor, "ucThemeSetting1").ucXiTongXinXi1; } }
        UCInfoImage Tile(int n) { return Field<UCInfoImage>(editor, "ucInfoImage" + n); }
        UCScreenImage Screen { get { return Field<UCScreenImageBK>(editor, "ucScreenImageBK1").ucScreenImage1; } }

        /// <summary>
        /// Text of sensors.txt read before each test and written back after it.
        /// </summary>
        string shipped;

        /// <summary>
        /// Replaces sensors.txt with one name=value reading per line; tests call it before Start.
        /// </summary>
        void Sensors(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(Root, "sensors.txt"), lines);
        }

        [SetUp]
        public void KeepSensors()
        {
            shipped = File.ReadAllText(Path.Combine(Root, "sensors.txt"));
        }

        [TearDown]
        public void CelsiusAndShippedSensors()
        {
            // Put back to 0 because the Fahrenheit test changes the unit through ThemeSetting 113.
            Form1.formSystemInfo.ucSystemInfo1.myWendu = 0;
            File.WriteAllText(Path.Combine(Root, "sensors.txt"), shipped);
        }

        [Test]
        public void DefaultSensorsFillTheSixSlotsAndTheirTilesAndPreview()
        {
            Sensors("GPU Temperature=50℃", "GPU Usage=30%", "GPU Clock=1500MHz");
            Start("fbl=0");
            Call(editor, "ThemeSetting", 42, 0, null, null);
            Assert.AreEqual(new[] { "CPU Temperature", "CPU Usage", "CPU Clock", "GPU Temperature", "GPU Usage", "GPU Clock" },
                new[] { Info.mString1, Info.mString2, Info.mString3, Info.mString4, Info.mString5, Info.mString6 });
            Assert.AreEqual("GPUTemp", Info.textBox4.Text);
            for (int i = 0; i < 10; i++) Call(editor, "PlayStep", 100);
            // Tile 4 keeps the full reading with its unit, while preview val7 gets only the
            // number, 50.
            Assert.AreEqual("50℃", Field<string>(Tile(4), "myText"));
            Assert.AreEqual(1500, Field<int>(Tile(6), "myValue"));
            Assert.AreEqual("50", Screen.val7);
            Assert.AreEqual("GPUTemp", Screen.val8);
            // After code 112 with true, val7 keeps the unit sign, giving 50℃ instead of 50.
            Call(editor, "ThemeSetting", 112, true, null, null);
            for (int i = 0; i < 10; i++) Call(editor, "PlayStep", 100);
            Assert.AreEqual("50℃", Screen.val7);
        }

        [Test]
        public void APickedSensorLandsInItsSlot()
        {
            Sensors("Fan=900RPM");
            Start("fbl=0");
            Call(editor, "ThemeSetting", 41, 2, null, null);
            Assert.IsTrue(Form1.formSystemInfo.Visible);
            System.Windows.Forms.ListBox list = Form1.formSystemInfo.ucSystemInfo1.listBox;
            list.SelectedItem = "Fan";
            // OK is clicked by calling OnClick directly; slot 2 then holds the picked name and its
            // list index, and the form is hidden.
            Call(Form1.formSystemInfo.ucSystemInfo1.buttonOK, "OnClick", System.EventArgs.Empty);
            Assert.AreEqual("Fan", Info.mString2);
            Assert.AreEqual(list.Items.IndexOf("Fan"), Info.mInt2);
            Assert.IsFalse(Form1.formSystemInfo.Visible);
        }

        [Test]
        public void TemperaturesAreShownInFahrenheitAfterTheUnitChanges()
        {
            Sensors("GPU Temperature=50℃");
            Start("fbl=0");
            Call(editor, "ThemeSetting", 42, 4, null, null);
            // Code 113 with 1 switches to Fahrenheit: 50℃ becomes 50×9/5+32 = 122, shown as 122℉
            // with text mode 17.
            Call(editor, "ThemeSetting", 113, 1, null, null);
            Call(editor, "GetSystemInfoVal");
            Assert.AreEqual("122℉", Field<string>(Tile(4), "myText"));
            Assert.AreEqual(17, Field<int>(Tile(4), "myTextMode"));
        }

        [Test]
        public void EachTileParsesTheUnitsTheEditorKnows()
        {
            Sensors("T=41℃", "F=1200RPM", "C=2400MHz", "U=75%", "V=12.1V", "W=350W");
            Start("fbl=0");
            string[] names = { "T", "F", "C", "U", "V", "W" };
            for (int i = 0; i < 6; i++) SetField(Info, "mString" + (i + 1), names[i]);
            Call(editor, "GetSystemInfoVal");
            // Units map to text modes: ℃ and % give 1, RPM and MHz 2, V 3, W 4; 12.1V yields value
            // 12, so the fraction is dropped.
            Assert.AreEqual(new[] { 1, 2, 2, 1, 3, 4 }, Enumerable.Range(1, 6).Select(n => Field<int>(Tile(n), "myTextMode")).ToArray());
            Assert.AreEqual(new[] { 41, 1200, 2400, 75, 12, 350 }, Enumerable.Range(1, 6).Select(n => Field<int>(Tile(n), "myValue")).ToArray());
        }

        [Test]
        public void AReadingWithNoKnownUnitLeavesItsTileAsItWas()
        {
            Sensors("GPU Usage=30%", "Odd=12 lux");
            Start("fbl=0");
            Info.mString1 = "GPU Usage";
            Call(editor, "GetSystemInfoVal");
            Info.mString1 = "Odd";
            // Odd reads 12 lux, a unit outside that set, so tile 1 keeps the 30% text and value 30
            // from the first call.
            Call(editor, "GetSystemInfoVal");
            Assert.AreEqual("30%", Field<string>(Tile(1), "myText"));
            Assert.AreEqual(30, Field<int>(Tile(1), "myValue"));
        }
    }
}
