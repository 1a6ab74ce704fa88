/*
 * Declares the VectorDraw control's COM event source interface as .NET sees it.
 * _DVdrawEvents_SinkHelper implements this interface, so every method declared here must also
 * exist there. Each method also has a matching delegate in _DVdrawEvents_EventHandlers and an
 * event of the same name in _DVdrawEvents_Event. The Guid is the interface ID that identifies this
 * source interface to COM. InterfaceIsIDispatch makes calls into a sink go through IDispatch
 * rather than a vtable.
 */
namespace VDProLib5
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The control's event source interface. Each sink that a connection point advises implements
    /// it, and the control calls one method per raised event.
    /// </summary>
    [Guid("D4553DB2-974F-467E-A500-956D7A81E2D7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DVdrawEvents
    {
        
        // Methods
        void CoordMouseMove();
        void LeftMouseButtonDown();
        void MouseDown();
        void Draw();
        void EntityDraw();
        void MouseMove();
        void MouseUp();
        void DrawAfterEntity();
        void DrawAfter();
        void ReadyStateChange();
        void JobStart();
        void JobEnd();
        void JobError();
        void JobPrompt();
        void DefaultDimTxt();
        void DrawBackground();
        void SizeWindow();
        void ChangeCoord();
        void MouseWheel();
        void FilterFigure();
        void AfterModify();
        void BeforeModify();
        void NoFileFind();
        void OpenURL();
        void AddEntity();
        void EraseEntity();
        void ScrollView();
        void VDDragDrop();
        void VDDragOver();
        void KeyDown();
        void KeyPress();
        void KeyUp();
        void DblClick();
        void JobMouseDown();
        void JobKeyDown();
        void JobKeyPress();
        void JobLoop();
        void UpdateDlgData();
        void CreateControl();
        void BeforeOpenDocument();
        void AfterOpenDocument();
        void ProgressBarPercent();
        /// <summary>
        /// Program subscribes only to AfterAddEntity, and its handler counts how many times the
        /// control calls this method while createBackgroundVdf exports features.
        /// </summary>
        void AfterAddEntity();
        void FilterPoint();
        void CommandActionDraw();
        void Timer();
        void ScreenPaint();
        void VDDragEnterEx();
        void VDDragOverEx();
        void VDDragDropEx();
        void VDDragLeaveEx();
        void MoveGripPointsAtEx();
        void DrawGripsEx();
        void GetGripPoints();
        void DrawOverAll();
        void NeedFileConvert();
        void GetOpenFileFilterFormat();
        void IsValidOpenFormat();
        void GetSaveFileFilterFormat();
        void GetPassword();
        void CommandId();
    }
}
