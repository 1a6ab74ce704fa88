/*
 * Declares the .NET event view of the same control events, with one event per _DVdrawEvents method
 * of the same name. The ComEventInterface attribute pairs the source interface with the provider
 * type. Program reads the attribute's EventProvider, creates the provider with the AxVDPro as the
 * constructor argument, and casts the result to this interface, so the provider type must
 * implement it. The provider keeps its sink helpers in m_aEventSinkHelpers, and disposing or
 * finalizing it unadvises every helper in that list.
 */
namespace VDProLib5
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// The events a .NET caller subscribes to. A COM runtime reads the attribute below to create
    /// the provider that connects them to the control.
    /// </summary>
    [ComEventInterface(typeof(_DVdrawEvents), typeof(_DVdrawEvents_EventProvider))]
    [ComVisible(false)]
    public interface _DVdrawEvents_Event
    {
        
        // Events
        event _DVdrawEvents_CoordMouseMoveEventHandler CoordMouseMove;
        /// <summary>
        /// Each event pairs by name with a source method, a delegate type, a sink field and a sink
        /// method, so adding an event needs all five to change together.
        /// </summary>
        event _DVdrawEvents_LeftMouseButtonDownEventHandler LeftMouseButtonDown;
        event _DVdrawEvents_MouseDownEventHandler MouseDown;
        event _DVdrawEvents_DrawEventHandler Draw;
        event _DVdrawEvents_EntityDrawEventHandler EntityDraw;
        event _DVdrawEvents_MouseMoveEventHandler MouseMove;
        event _DVdrawEvents_MouseUpEventHandler MouseUp;
        event _DVdrawEvents_DrawAfterEntityEventHandler DrawAfterEntity;
        event _DVdrawEvents_DrawAfterEventHandler DrawAfter;
        event _DVdrawEvents_ReadyStateChangeEventHandler ReadyStateChange;
        event _DVdrawEvents_JobStartEventHandler JobStart;
        event _DVdrawEvents_JobEndEventHandler JobEnd;
        event _DVdrawEvents_JobErrorEventHandler JobError;
        event _DVdrawEvents_JobPromptEventHandler JobPrompt;
        event _DVdrawEvents_DefaultDimTxtEventHandler DefaultDimTxt;
        event _DVdrawEvents_DrawBackgroundEventHandler DrawBackground;
        event _DVdrawEvents_SizeWindowEventHandler SizeWindow;
        event _DVdrawEvents_ChangeCoordEventHandler ChangeCoord;
        event _DVdrawEvents_MouseWheelEventHandler MouseWheel;
        event _DVdrawEvents_FilterFigureEventHandler FilterFigure;
        event _DVdrawEvents_AfterModifyEventHandler AfterModify;
        event _DVdrawEvents_BeforeModifyEventHandler BeforeModify;
        event _DVdrawEvents_NoFileFindEventHandler NoFileFind;
        event _DVdrawEvents_OpenURLEventHandler OpenURL;
        /// <summary>
        /// AddEntity and AfterAddEntity are separate events with separate delegates and sink
        /// fields, so a handler on one is never called for the other.
        /// </summary>
        event _DVdrawEvents_AddEntityEventHandler AddEntity;
        event _DVdrawEvents_EraseEntityEventHandler EraseEntity;
        event _DVdrawEvents_ScrollViewEventHandler ScrollView;
        event _DVdrawEvents_VDDragDropEventHandler VDDragDrop;
        event _DVdrawEvents_VDDragOverEventHandler VDDragOver;
        event _DVdrawEvents_KeyDownEventHandler KeyDown;
        event _DVdrawEvents_KeyPressEventHandler KeyPress;
        event _DVdrawEvents_KeyUpEventHandler KeyUp;
        event _DVdrawEvents_DblClickEventHandler DblClick;
        event _DVdrawEvents_JobMouseDownEventHandler JobMouseDown;
        event _DVdrawEvents_JobKeyDownEventHandler JobKeyDown;
        event _DVdrawEvents_JobKeyPressEventHandler JobKeyPress;
        event _DVdrawEvents_JobLoopEventHandler JobLoop;
        event _DVdrawEvents_UpdateDlgDataEventHandler UpdateDlgData;
        event _DVdrawEvents_CreateControlEventHandler CreateControl;
        event _DVdrawEvents_BeforeOpenDocumentEventHandler BeforeOpenDocument;
        event _DVdrawEvents_AfterOpenDocumentEventHandler AfterOpenDocument;
        event _DVdrawEvents_ProgressBarPercentEventHandler ProgressBarPercent;
        /// <summary>
        /// Program subscribes here with a lambda that increments a local counter. That subscription
        /// becomes one advised helper whose m_AfterAddEntityDelegate holds the lambda. It ends when
        /// Program casts the events object to IDisposable and disposes it after the export, which
        /// runs ReleaseConnections.
        /// </summary>
        event _DVdrawEvents_AfterAddEntityEventHandler AfterAddEntity;
        event _DVdrawEvents_FilterPointEventHandler FilterPoint;
        event _DVdrawEvents_CommandActionDrawEventHandler CommandActionDraw;
        event _DVdrawEvents_TimerEventHandler Timer;
        event _DVdrawEvents_ScreenPaintEventHandler ScreenPaint;
        event _DVdrawEvents_VDDragEnterExEventHandler VDDragEnterEx;
        event _DVdrawEvents_VDDragOverExEventHandler VDDragOverEx;
        event _DVdrawEvents_VDDragDropExEventHandler VDDragDropEx;
        event _DVdrawEvents_VDDragLeaveExEventHandler VDDragLeaveEx;
        event _DVdrawEvents_MoveGripPointsAtExEventHandler MoveGripPointsAtEx;
        event _DVdrawEvents_DrawGripsExEventHandler DrawGripsEx;
        event _DVdrawEvents_GetGripPointsEventHandler GetGripPoints;
        event _DVdrawEvents_DrawOverAllEventHandler DrawOverAll;
        event _DVdrawEvents_NeedFileConvertEventHandler NeedFileConvert;
        event _DVdrawEvents_GetOpenFileFilterFormatEventHandler GetOpenFileFilterFormat;
        event _DVdrawEvents_IsValidOpenFormatEventHandler IsValidOpenFormat;
        event _DVdrawEvents_GetSaveFileFilterFormatEventHandler GetSaveFileFilterFormat;
        event _DVdrawEvents_GetPasswordEventHandler GetPassword;
        event _DVdrawEvents_CommandIdEventHandler CommandId;
    }
}
