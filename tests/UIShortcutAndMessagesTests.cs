/*
 * These tests check the shared UI's modifier patterns and hot keys against fixed modifier states,
 * the messages tables' fallback for an unknown language, and the delayed action helper. Each test
 * that changes shared state restores it in finally: the L key's input state, the current language
 * code, or the synchronization context.
 */
using MilaBex.UI;
using MilaBex.UI.Messages;
using MilaBex.UI.Shortcut;
using UnityEngine;
using Xunit;

/// <summary>The shared UI's shortcut key patterns and the messages' language fallback.</summary>
public class UIShortcutAndMessagesTests
{
    /// <summary>
    /// The three flags are ctrl, shift and alt in that order, as the field names read.
    /// </summary>
    static readonly ModifierState None = new ModifierState(false, false, false);
    static readonly ModifierState Ctrl = new ModifierState(true, false, false);
    static readonly ModifierState CtrlShift = new ModifierState(true, true, false);
    static readonly ModifierState Alt = new ModifierState(false, false, true);

    [Fact]
    public void ModifierPatternsMatchTheModifiersTheyName()
    {
        // Strict patterns match only their exact modifier set. CtrlLoose requires Ctrl and allows
        // Shift as well, so Alt alone fails it.
        Assert.True(ModifierPattern.CtrlStrict.Match(Ctrl));
        Assert.False(ModifierPattern.CtrlStrict.Match(CtrlShift));
        Assert.False(ModifierPattern.CtrlStrict.Match(None));
        Assert.True(ModifierPattern.CtrlLoose.Match(CtrlShift));
        Assert.False(ModifierPattern.CtrlLoose.Match(Alt));
        Assert.True(ModifierPattern.CtrlShiftStrict.Match(CtrlShift));
        Assert.False(ModifierPattern.CtrlShiftStrict.Match(Ctrl));
        Assert.True(ModifierPattern.NoModifier.Match(None));
        Assert.False(ModifierPattern.NoModifier.Match(Alt));
        Assert.True(ModifierPattern.AltStrict.Match(Alt));
        // States can also be built from a modifier list; Alt with Shift fails AltStrict.
        Assert.False(ModifierPattern.AltStrict.Match(new ModifierState(new[] { Modifier.Alt, Modifier.Shift })));
        foreach (var state in new[] { None, Ctrl, CtrlShift, Alt })
            Assert.True(ModifierPattern.DontCare.Match(state));
    }

    [Fact]
    public void HotKeyFiresForItsKeyAndModifiersOnly()
    {
        var hotKey = new HotKey(ModifierPattern.CtrlStrict, KeyCode.L);
        var input = new CachedKeyInput();
        try
        {
            // L is not yet pressed, so the hot key does not fire even with Ctrl held.
            Assert.False(hotKey.Check(input, Ctrl));

            Input.SetKey(KeyCode.L, true);
            // Clear is called after each key change and before Check reads the cached input.
            input.Clear();
            Assert.True(hotKey.Check(input, Ctrl));
            Assert.False(hotKey.Check(input, CtrlShift));
            Assert.False(hotKey.Check(input, None));
            Assert.False(new HotKey(ModifierPattern.CtrlStrict, KeyCode.H).Check(input, Ctrl));
            // A hot key given only a key still fires with Alt held.
            Assert.True(new HotKey(KeyCode.L).Check(input, Alt));

            Input.SetKey(KeyCode.L, false);
            input.Clear();
            Assert.False(hotKey.Check(input, Ctrl));
        }
        finally
        {
            Input.SetKey(KeyCode.L, false);
        }
    }

    [Fact]
    public void UnknownLanguageReadsTheEnglishTable()
    {
        try
        {
            Assert.True(Messages.All.ContainsKey("ja"));

            // For the unknown code "xx", Current is the English table, which is also the Fallback.
            // Its values equal their keys, and MessagesMap returns "!" followed by the key when
            // the key is not found.
            Messages.CurrentCrowdinLanguageCode = "xx";
            Assert.Same(Messages.All["en"], Messages.Current);
            Assert.Same(Messages.Fallback, Messages.Current);
            Assert.Equal("Common.About", Messages.Current.Common.About);
            Assert.Equal("Common.About", Messages.CurrentDictionary["Common.About"]);
            Assert.Equal("Common.About", MessagesMap.Current["Common.About"]);
            Assert.Equal("!No.Such.Key", MessagesMap.Current["No.Such.Key"]);

            Messages.CurrentCrowdinLanguageCode = "ja";
            Assert.Same(Messages.All["ja"], Messages.Current);
            Assert.NotSame(Messages.All["en"], Messages.Current);
        }
        finally
        {
            Messages.CurrentCrowdinLanguageCode = "en";
        }
    }

    [Fact]
    public void DelayedActionRunsOnceForEachCall()
    {
        var context = System.Threading.SynchronizationContext.Current;
        // A plain SynchronizationContext is installed for the delayed action and the caller's
        // context is put back in finally.
        System.Threading.SynchronizationContext.SetSynchronizationContext(new System.Threading.SynchronizationContext());
        try
        {
            var runs = 0;
            // Two calls within the 0.05 s delay must give two runs, not one. The count is polled
            // every 10 ms for up to 2000 ms, and Interlocked and Volatile are used because the
            // action may run on another thread.
            var delayed = MilaBex.UI.Util.DelayUtil.CreateDelayed(() => System.Threading.Interlocked.Increment(ref runs), 0.05f);
            delayed();
            delayed();
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (System.Threading.Volatile.Read(ref runs) < 2 && watch.ElapsedMilliseconds < 2000)
                System.Threading.Thread.Sleep(10);
            Assert.Equal(2, runs);
        }
        finally
        {
            System.Threading.SynchronizationContext.SetSynchronizationContext(context);
        }
    }
}
