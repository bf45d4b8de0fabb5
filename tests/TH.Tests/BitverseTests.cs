/*
 * Drives three GUI controls (the slider, the particle system and the rich text list) through whole
 * frames and checks what each frame draws and reports. Each control sits on a fresh GameObject,
 * the frame loop runs for a given time step, and GUI.drawn is filtered for the calls that belong
 * to that control, matched by its style or texture. Input reaches the controls through the shared
 * Event.current, which the constructor and Dispose reset so one test's mouse position and event
 * type do not carry into the next. Roots are kept in mObjects and destroyed in Dispose.
 */
using System;
using System.Collections.Generic;
using Bitverse.Unity.Gui;
using UnityEngine;
using Xunit;

namespace TH.Tests
{
    /// <summary>
    /// The slider, the particles and the rich text list as a form draws them: frames run by the
    /// stand-in's frame loop, results read from its draw record.
    /// </summary>
    [Collection("Global")]
    public class BitverseTests : IDisposable
    {
        /// <summary>
        /// Concrete root container for the controls under test; the one member it supplies is the
        /// default style, the skin's label style.
        /// </summary>
        private class Form : BitContainer
        {
            public override GUIStyle DefaultStyle { get { return GUI.skin.label; } }
        }

        /// <summary>
        /// Top-level objects made by this test, destroyed in Dispose; controls sit under these
        /// roots as children.
        /// </summary>
        private readonly List<GameObject> mObjects = new List<GameObject>();
        /// <summary>
        /// Values passed to ValueChanged, in the order raised; tests compare the whole list, which
        /// also counts the events.
        /// </summary>
        private readonly List<float> mRaised = new List<float>();
        /// <summary>
        /// Given to every particle system here; ParticleFrame compares draw calls to this reference
        /// to pick out particle draws from the rest of the frame.
        /// </summary>
        private readonly Texture2D mTexture = new Texture2D(4, 4);

        public BitverseTests()
        {
            // Starts each test with a default event, so mouse position and event type left by a
            // previous test are gone.
            Event.current = new Event();
        }

        public void Dispose()
        {
            foreach (GameObject go in mObjects)
            {
                UnityEngine.Object.Destroy(go);
            }
            // Cleared again so input set by this test does not reach the next one in the
            // collection.
            Event.current = new Event();
        }

        /// <summary>
        /// Makes a top-level GameObject and records it for destruction in Dispose.
        /// </summary>
        private GameObject Root()
        {
            GameObject go = new GameObject("root");
            mObjects.Add(go);
            return go;
        }

        // A control on a child object of a form's root container.
        private T OnForm<T>(Rect position) where T : BitControl
        {
            GameObject form = Root();
            form.AddComponent<Form>();
            GameObject child = new GameObject("control");
            // Parenting under the form's object is what puts the control on the form; only the
            // control is returned.
            child.transform.parent = form.transform;
            T control = child.AddComponent<T>();
            control.Position = position;
            return control;
        }

        /// <summary>
        /// Runs one frame of 1/64 s and returns that frame's draw calls that match, in draw order.
        /// </summary>
        private static List<GUIDrawCall> Frame(Predicate<GUIDrawCall> match)
        {
            FrameLoop.RunFrame(1f / 64);
            return GUI.drawn.FindAll(match);
        }

        // ---- slider: track x 10..230, thumb 20 wide, range 0..100

        private BitHorizontalSlider Slider(float value, Bitverse.Unity.Gui.ValueType type)
        {
            // Track 220 wide from x 10; with a 20 px thumb the thumb's left edge travels 200 px,
            // so each unit of the 0..100 range moves it 2 px.
            BitHorizontalSlider s = OnForm<BitHorizontalSlider>(new Rect(10, 0, 220, 20));
            // The thumb gets its own style object so ThumbX can find its draw call by reference,
            // and a 20 x 20 background for the 20 px thumb width the offsets assume.
            s.ThumbStyle = new GUIStyle();
            s.ThumbStyle.normal.background = new Texture2D(20, 20);
            s.ValueType = type;
            // Set before the handler is attached, and SetValue raises nothing anyway (see the drag
            // test), so mRaised starts empty.
            s.SetValue = value;
            s.ValueChanged += delegate(object sender, ValueChangedEventArgs e) { mRaised.Add(e.Value); };
            return s;
        }

        /// <summary>
        /// Runs a frame and returns the left x of the first draw call using the thumb style;
        /// indexing throws if the thumb was not drawn.
        /// </summary>
        private static float ThumbX(BitHorizontalSlider s)
        {
            return Frame(delegate(GUIDrawCall d) { return d.style == s.ThumbStyle; })[0].position.x;
        }

        [Theory]
        [InlineData(Bitverse.Unity.Gui.ValueType.Float, 25f)]
        [InlineData(Bitverse.Unity.Gui.ValueType.Integer, 25.9f)]
        public void SliderDrawsItsThumbAtTheValuesOffset(Bitverse.Unity.Gui.ValueType type, float value)
        {
            // 25 of 100 is a quarter of the 200 px travel: 10 + 50 = 60. The integer slider
            // truncates 25.9 to 25 and lands on the same x.
            Assert.Equal(10 + 50, ThumbX(Slider(value, type)));
        }

        [Fact]
        public void HoveredIntegerSliderTruncatesItsValue()
        {
            BitHorizontalSlider s = Slider(25.9f, Bitverse.Unity.Gui.ValueType.Integer);
            // Inside the slider's rect (x 10..230, y 0..20), but the event is not a drag, so the
            // pointer does not move the thumb.
            Event.current.mousePosition = new Vector2(200, 10);
            Assert.Equal(10 + 50, ThumbX(s));
            // Hovering alone stores the truncated value and raises ValueChanged once with it.
            Assert.Equal(25f, s.Value);
            Assert.Equal(new float[] { 25f }, mRaised);
        }

        [Fact]
        public void DragOnHoveredSliderSetsValueAndRaisesValueChangedOnce()
        {
            BitHorizontalSlider s = Slider(10, Bitverse.Unity.Gui.ValueType.Float);
            // Changing the value through SetValue raises no event; only the drag below does.
            s.SetValue = 40;
            Assert.Empty(mRaised);
            Event.current.type = EventType.MouseDrag;
            // Pointer at x 170: minus the track start 10 and half the thumb 10 leaves 150 of the
            // 200 px travel, which is 75 % of the range.
            Event.current.mousePosition = new Vector2(10 + 10 + 150, 10);
            FrameLoop.RunFrame(0.02f);
            Assert.Equal(75f, s.Value);
            Assert.Equal(new float[] { 75f }, mRaised);
        }

        [Fact]
        public void DragChangesNothingWithTheMouseDisabled()
        {
            BitHorizontalSlider s = Slider(40, Bitverse.Unity.Gui.ValueType.Float);
            // The drag below would set 75 on an enabled slider, as in the test above.
            s.MouseEnabled = false;
            Event.current.type = EventType.MouseDrag;
            Event.current.mousePosition = new Vector2(170, 10);
            FrameLoop.RunFrame(0.02f);
            Assert.Equal(40f, s.Value);
            Assert.Empty(mRaised);
        }

        // ---- particles, born at (100, 100)

        private BitParticles Particles(BitParticles.Info info)
        {
            // Set here so ParticleFrame can tell these particles' draws apart by texture.
            info.texture = mTexture;
            // A zero-size rect at (100, 100); particles are born at its position.
            BitParticles p = OnForm<BitParticles>(new Rect(100, 100, 0, 0));
            p.SetParameters(info);
            return p;
        }

        /// <summary>
        /// Runs one frame of dt seconds and returns that frame's particle draws, one per live
        /// particle drawn.
        /// </summary>
        private List<GUIDrawCall> ParticleFrame(float dt)
        {
            FrameLoop.RunFrame(dt);
            return GUI.drawn.FindAll(delegate(GUIDrawCall d) { return d.texture == mTexture; });
        }

        [Fact]
        public void ParticlesEmitAtTheirRateCarryingTheRemainder()
        {
            Particles(new BitParticles.Info());
            List<int> drawn = new List<int>();
            for (int i = 0; i < 10; i++)
            {
                drawn.Add(ParticleFrame(0.016f).Count);
            }
            // 0.32 a frame: the first particle on the fourth frame, then every third.
            Assert.Equal(new int[] { 0, 0, 0, 1, 1, 1, 2, 2, 2, 3 }, drawn);
        }

        [Fact]
        public void ParticlesNeverExceedTheirCapacity()
        {
            BitParticles.Info info = new BitParticles.Info();
            info.emissionRate = 10;
            info.minParticleLifetime = info.maxParticleLifetime = 1;
            // With rate 10 and a 1 s lifetime the capacity comes out at 11 particles.
            BitParticles p = Particles(info);
            // 10 a second for 0.02 s is 0.2 of a particle, so this frame draws nothing.
            ParticleFrame(0.02f);
            // The system sees this change without another SetParameters call: 40 a frame at 0.02
            // s, far more than it can hold.
            info.emissionRate = 2000;
            ParticleFrame(0.02f);
            Assert.Equal(11, ParticleFrame(0.02f).Count);
            Assert.Equal(11, p.NumParticles);
        }

        [Fact]
        public void ParticleAgesShrinksAndFadesAndAFiniteSystemStops()
        {
            BitParticles.Info info = new BitParticles.Info();
            // Not continuous: emission lasts only the 0.02 s system lifetime.
            info.continuous = false;
            info.systemLifetime = 0.02f;
            // 64 a second at 1/64 s a frame is one particle a frame, and only the first frame
            // (0.0156 s) falls inside the 0.02 s life, so one particle is ever born.
            info.emissionRate = 64;
            info.minParticleLifetime = info.maxParticleLifetime = 1;
            // Fixed size and zero speed keep the particle a 10 px square at the birth point, so
            // rects can be compared exactly.
            info.minParticleSize = info.maxParticleSize = 10;
            info.minSpeed = info.maxSpeed = 0;
            info.spinning = false;
            BitParticles p = Particles(info);

            GUIDrawCall born = ParticleFrame(1f / 64)[0];
            // Centred on (100, 100): 100 - 10 / 2 = 95 on each axis.
            Assert.Equal(new Rect(95, 95, 10, 10), born.position);
            Assert.Equal(1f, born.color.a);
            // 0.0156 s of the 0.02 s system lifetime has passed, so the system has not stopped
            // yet.
            Assert.False(p.Stopped);
            for (int frame = 2; frame < 34; frame++)
            {
                Assert.Single(ParticleFrame(1f / 64));
            }
            // About 0.52 s have passed: the system stopped long ago, yet the particle it emitted
            // lives on.
            Assert.True(p.Stopped);
            // Half its life gone: size halfway to 10 %, alpha halfway to 0.1.
            GUIDrawCall half = ParticleFrame(1f / 64)[0];
            // 10 % of 10 is 1; halfway from 10 to 1 is 5.5.
            Assert.Equal(5.5f, half.position.width);
            // Halfway from 1 to 0.1 is 0.55, compared to 4 decimal places because the interpolated
            // float is not exact.
            Assert.Equal(0.55f, half.color.a, 4);
            // These frames carry the particle past its 1 s (64 frame) lifetime, and a stopped
            // system emits no replacement, so frame 70 draws nothing.
            for (int frame = 35; frame < 70; frame++)
            {
                ParticleFrame(1f / 64);
            }
            Assert.Empty(ParticleFrame(1f / 64));
        }

        // ---- rich text list: a 13 px font, so 6.5 px a glyph and 13 px a line

        private BitRichTextList List(float width, float height)
        {
            // Added straight to a root, with no form container around it.
            BitRichTextList list = Root().AddComponent<BitRichTextList>();
            list.Position = new Rect(0, 0, width, height);
            // The renderer's rect sets the wrap width (the rebuild test widens it while the list
            // stays 100 wide), and its 13 px height matches the row pitch.
            list.Renderer.Position = new Rect(0, 0, width, 13);
            return list;
        }

        // The runs the list drew this frame, as "x,y:text".
        private static string Layout(BitRichTextList list)
        {
            // Matches on the renderer's Style object, so only this list's text runs are kept; a
            // frame with none gives an empty string.
            List<string> runs = Frame(delegate(GUIDrawCall d) { return d.style == list.Renderer.Style; })
                .ConvertAll(delegate(GUIDrawCall d) { return d.position.x + "," + d.position.y + ":" + d.text; });
            return string.Join(" ", runs.ToArray());
        }

        /// <summary>
        /// 40 glyphs, 26 lower-case then 14 upper-case, 260 px at 6.5 px each.
        /// </summary>
        private const string Long = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMN";

        [Fact]
        public void ListWrapsALongTextOverSeveralLines()
        {
            // 100 px holds 15 glyphs (100 / 6.5 = 15.4), so the 40 glyphs split 15, 15 and 10 on
            // rows 13 px apart.
            BitRichTextList list = List(100, 60);
            // The fourth argument lets the text split across lines; AddText returns true once the
            // text is placed.
            Assert.True(list.AddText(Long, Color.black, null, true, false));
            Assert.Equal("0,0:abcdefghijklmno 0,13:pqrstuvwxyzABCD 0,26:EFGHIJKLMN", Layout(list));
            // Rows below a removed line move up, so the third row is now drawn at y 13.
            list.RemoveLine(1);
            Assert.Equal("0,0:abcdefghijklmno 0,13:EFGHIJKLMN", Layout(list));
        }

        [Fact]
        public void ListBreaksAtANewlineAndWrapsTextThatFindsNoRoomLeft()
        {
            // 130 px is 20 glyphs: "cd" and the 18 glyphs after it fill the second line exactly.
            BitRichTextList list = List(130, 60);
            // The newline ends the first line after ab; cd starts the second at x 0 and ends at x
            // 13.
            list.AddText("ab\ncd", Color.black, null, true, false);
            list.AddText("efghijklmnopqrstuv", Color.black, null, true, false);
            // The second line has no room left, so even three glyphs start a new line at y 26.
            list.AddText("xyz", Color.black, null, true, false);
            Assert.Equal("0,0:ab 0,13:cd 13,13:efghijklmnopqrstuv 0,26:xyz", Layout(list));
        }

        [Fact]
        public void ListMovesAnUnsplittableRunThatDoesNotFitToANewLine()
        {
            BitRichTextList list = List(100, 60);
            // A false fourth argument keeps each text in one piece: abcdefgh is 8 glyphs, 52 px.
            list.AddText("abcdefgh", Color.black, null, false, false);
            // Another 52 px would end at 104, past 100, so the whole run moves to the next line.
            list.AddText("ijklmnop", Color.black, null, false, false);
            // xy follows at x 52 on the second line and ends at 65, inside 100.
            list.AddText("xy", Color.black, null, false, false);
            Assert.Equal("0,0:abcdefgh 0,13:ijklmnop 52,13:xy", Layout(list));
        }

        [Fact]
        public void ListRejectsAnUnsplittableRunWiderThanItAndAnImageThatDoesNotLoad()
        {
            BitRichTextList list = List(100, 60);
            // 16 glyphs is 104 px, wider than the 100 px list, so no line can hold it; the call
            // returns false and adds nothing.
            Assert.False(list.AddText("abcdefghijklmnop", Color.black, null, false, false));
            // An image name that loads nothing is refused the same way.
            Assert.False(list.AddImage("no such image", null, false));
            Assert.Equal(0, list.GetLineCount());
            Assert.Equal("", Layout(list));
        }

        [Fact]
        public void ListFindsTheUserDataUnderAPoint()
        {
            BitRichTextList list = List(100, 60);
            // ab spans x 0..13 and cd 13..26 on the row y 0..13; the third argument is the user
            // data.
            list.AddText("ab", Color.black, "first", false, false);
            list.AddText("cd", Color.black, "second", false, false);
            Assert.Equal("first", list.GetUserDataAt(new Vector2(5, 5)));
            Assert.Equal("second", list.GetUserDataAt(new Vector2(20, 5)));
            // x 13 is where one run ends and the next begins, and the lookup counts it in neither.
            Assert.Null(list.GetUserDataAt(new Vector2(13, 5)));
            // y 20 falls on a second row, and only one row exists.
            Assert.Null(list.GetUserDataAt(new Vector2(5, 20)));
        }

        [Fact]
        public void ListScrollsToTheBottomAndThenReportsIt()
        {
            // A 30 px view; the true last argument puts each text on its own row, five rows of 13
            // px.
            BitRichTextList list = List(100, 30);
            for (int i = 0; i < 5; i++)
            {
                list.AddText("line" + i, Color.black, null, false, true);
            }
            // Adding text does not move the view to the bottom by itself.
            Assert.False(list.IsScrollBottom());
            list.ScrollBottom();
            Assert.True(list.IsScrollBottom());
            // Content 65 high in a view 30 high: the first two lines are scrolled out.
            Assert.Equal("0,26:line2 0,39:line3 0,52:line4", Layout(list));
            // Drawing the frame does not move the view off the bottom.
            Assert.True(list.IsScrollBottom());
        }

        [Fact]
        public void RebuildLineListLaysTheStoredItemsOutAgain()
        {
            BitRichTextList list = List(100, 60);
            list.AddText(Long, Color.black, null, true, false);
            // Removing every line drops the laid-out rows, but the added text stays stored.
            while (list.GetLineCount() > 0)
            {
                list.RemoveLine(0);
            }
            // At 200 px a line holds 30 glyphs (200 / 6.5 = 30.8).
            list.Renderer.Position = new Rect(0, 0, 200, 13);
            // Lays the stored text out again at the new width: 30 glyphs, then the remaining 10.
            list.RebuildLineList();
            Assert.Equal("0,0:abcdefghijklmnopqrstuvwxyzABCD 0,13:EFGHIJKLMN", Layout(list));
            // A rebuild over the lines it laid out replaces them.
            list.RebuildLineList();
            Assert.Equal("0,0:abcdefghijklmnopqrstuvwxyzABCD 0,13:EFGHIJKLMN", Layout(list));
        }
    }
}
