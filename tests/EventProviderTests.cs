/*
 * Checks the event provider that a COM runtime builds for _DVdrawEvents_Event. Handlers added to
 * it are connected to the AxVDPro's connection point, and adding an entity to the control's
 * document raises AfterAddEntity on each connected sink. The tests cover which handlers run, how
 * removal undoes one subscription, and how disposal or finalization of the provider disconnects
 * it.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AxVDProLib5;
using VDProLib5;
using Xunit;

public class EventProviderTests
{
    // As a COM runtime does it: the provider named by the event interface's attribute, with the
    // control as its connection point container.
    internal static _DVdrawEvents_Event CreateProvider(AxVDPro vd)
    {
        var attribute = typeof(_DVdrawEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>();
        // The provider type comes from ComEventInterfaceAttribute, and it gets the control as its
        // constructor argument to use as the connection point container.
        return (_DVdrawEvents_Event)Activator.CreateInstance(attribute.EventProvider, vd);
    }

    private static void AddPoint(AxVDPro vd) => vd.ActiveDocument.Entities.AddPoint(new object[] { 1.0, 2.0 });

    [Fact]
    public void AddedHandlerReceivesEachRaisingOfItsEventOnly()
    {
        var vd = new AxVDPro();
        var events = CreateProvider(vd);
        int added = 0, other = 0;
        events.AfterAddEntity += () => added++;
        events.AddEntity += () => other++;

        AddPoint(vd);
        AddPoint(vd);

        Assert.Equal(2, added);
        Assert.Equal(0, other);
    }

    [Fact]
    public void RemovingAHandlerUndoesOneSubscriptionOfIt()
    {
        var vd = new AxVDPro();
        var events = CreateProvider(vd);
        int first = 0, second = 0;
        _DVdrawEvents_AfterAddEntityEventHandler firstHandler = () => first++;
        _DVdrawEvents_AfterAddEntityEventHandler secondHandler = () => second++;
        events.AfterAddEntity += firstHandler;
        events.AfterAddEntity += secondHandler;
        events.AfterAddEntity += secondHandler;

        events.AfterAddEntity -= firstHandler;
        AddPoint(vd);
        Assert.Equal(0, first);
        Assert.Equal(2, second);

        // secondHandler was added twice, so one AddPoint raised it twice; removing it once leaves
        // one subscription, taking the count from 2 to 3.
        events.AfterAddEntity -= secondHandler;
        AddPoint(vd);
        Assert.Equal(3, second);
    }

    // A provider that nothing holds any more once its handler is added.
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static void AddAndDrop(AxVDPro vd, _DVdrawEvents_AfterAddEntityEventHandler handler) => CreateProvider(vd).AfterAddEntity += handler;

    [Fact]
    public void DisposeOrFinalizationUndoesEveryConnection()
    {
        var vd = new AxVDPro();
        var events = CreateProvider(vd);
        int count = 0;
        events.AfterAddEntity += () => count++;
        events.MouseDown += () => count++;

        ((IDisposable)events).Dispose();
        // Dispose removes both connections, the MouseDown one included, so adding a point runs no
        // handler.
        AddPoint(vd);

        Assert.Equal(0, count);

        // AddAndDrop is not inlined, so no reference to its provider stays in this frame; once
        // collection and finalizers have run, the handler no longer fires.
        AddAndDrop(vd, () => count++);
        GC.Collect();
        GC.WaitForPendingFinalizers();
        AddPoint(vd);

        Assert.Equal(0, count);
    }
}
