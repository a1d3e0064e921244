/*
 * Exercises the keyboard link. Key presses counted per key timer tick switch the editor into
 * IsJianPanMode and set how fast the chosen key GIF plays. Idle intervals switch the mode back,
 * and a preview plays the GIF without any typing. Playback is driven by PlayStep calls of 100 ms
 * each. The frame on screen is recognised by reference against jianpanArray0.
 */
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GalvoTec.ValleTra;
using NUnit.Framework;

namespace GalvoTec.Tests
{
    public class KeyboardLinkTests : EditorFixture
    {
        UCThemeSetting Setting { get { return Field<UCThemeSetting>(editor, "ucThemeSetting1"); } }
        UCScreenImage Screen { get { return Field<UCScreenImageBK>(editor, "ucScreenImageBK1").ucScreenImage1; } }
        ArrayList KeyFrames { get { return Field<ArrayList>(editor, "jianpanArray0"); } }

        /// <summary>Presses keys in the main window, then lets one key-count interval pass.</summary>
        void Type(int presses)
        {
            for (int i = 0; i < presses; i++) Call(form1, "OnKeyDown", new KeyEventArgs(Keys.A));
            Call(form1, "keyTimer_Tick", null, System.EventArgs.Empty);
        }

        /// <summary>Playback steps from one key frame to the next, once the frames are in step.</summary>
        int StepsPerKeyFrame()
        {
            // Counts 100 ms steps until the background bitmap object changes, giving up at 50. The
            // first two passes may start mid-frame, so only the third count, one whole frame, is
            // returned.
            for (int pass = 0; ; pass++)
            {
                object frame = Screen.bitmapBGK;
                int steps = 0;
                do { Call(editor, "PlayStep", 100); steps++; } while (Screen.bitmapBGK == frame && steps < 50);
                if (pass == 2) return steps;
            }
        }

        void ChooseKeyGif()
        {
            Answer(Path.Combine(Root, "testdata", "three.gif"));
            Click(Setting.ucJianPanLianDongA1, "Key GIF");
            // Clears quHuaIsYulan so later steps run with it off, whatever the click left set.
            SetField(editor, "quHuaIsYulan", false);
        }

        [Test]
        public void TypingFasterGivesAShorterStepAndPlaysTheKeyAnimationOnTheLcd()
        {
            Start("fbl=0");
            Click(Setting.ucJianPanLianDongA1, "Keyboard link");
            ChooseKeyGif();
            Type(3);
            Assert.IsTrue(Field<bool>(editor, "IsJianPanMode"));
            Type(3);
            // Six presses over two intervals hold each key frame for 8 steps, 800 ms. Nine presses
            // in one interval shorten that to 2 steps, 200 ms.
            Assert.AreEqual(8, StepsPerKeyFrame(), "slow");
            Type(9);
            Assert.AreEqual(2, StepsPerKeyFrame(), "fast");
            Assert.IsTrue(KeyFrames.Contains(Screen.bitmapBGK));
            StringAssert.StartsWith("tag=32", File.ReadAllText(Path.Combine(lcdDir, "latest.txt")));
        }

        [Test]
        public void NoPressesForThreeIntervalsRestoresTheBackground()
        {
            Start("fbl=0");
            Click(Setting.ucJianPanLianDongA1, "Keyboard link");
            ChooseKeyGif();
            Bitmap picture = Field<Bitmap>(editor, "imagePicture");
            Type(4);
            Call(editor, "PlayStep", 100);
            Assert.IsTrue(KeyFrames.Contains(Screen.bitmapBGK));
            // Three intervals with no presses end the mode, and the very same imagePicture object
            // is shown again.
            Type(0);
            Type(0);
            Type(0);
            Assert.IsFalse(Field<bool>(editor, "IsJianPanMode"));
            Assert.AreSame(picture, Screen.bitmapBGK);
        }

        [Test]
        public void AKeyAnimationChosenBeforeARestartIsReadBack()
        {
            Start("fbl=0");
            ChooseKeyGif();
            // The restart reads the saved choice back; three.gif has three frames.
            form1.Dispose();
            Start("fbl=0");
            Assert.AreEqual(3, KeyFrames.Count);
        }

        [Test]
        public void WithTheSwitchOffTypingChangesNothing()
        {
            Start("fbl=0");
            ChooseKeyGif();
            // Without the Keyboard link click, the mode never starts however many keys are
            // pressed.
            Type(9);
            Assert.IsFalse(Field<bool>(editor, "IsJianPanMode"));
        }

        [Test]
        public void ThePreviewPlaysWithoutTypingAndEndsByItself()
        {
            Start("fbl=0");
            ChooseKeyGif();
            Click(Setting.ucJianPanLianDongA1, "Preview");
            Call(editor, "PlayStep", 100);
            Assert.IsTrue(KeyFrames.Contains(Screen.bitmapBGK));
            // 200 steps of 100 ms give the preview 20 s to end on its own.
            for (int i = 0; i < 200; i++) Call(editor, "PlayStep", 100);
            Assert.IsFalse(Field<bool>(editor, "quHuaIsYulan"));
            Assert.AreSame(Field<Bitmap>(editor, "imagePicture"), Screen.bitmapBGK);
        }
    }
}
