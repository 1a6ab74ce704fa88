/*
 * Defines the delegate types used by the events of _DVdrawEvents_Event and held by the fields of
 * _DVdrawEvents_SinkHelper. All of them are void and take nothing, so any such method or lambda
 * fits, as Program's () => added++ does for AfterAddEntity. Each delegate is still a distinct type
 * even though the shapes match. A lambda or method group converts to any of them, but an existing
 * delegate instance of one type cannot be assigned to an event or field of another type without
 * wrapping it.
 */
namespace VDProLib5
{
    using System;
    using System.Runtime.InteropServices;
    
    // One delegate per event of _DVdrawEvents; the events carry no arguments.
    [ComVisible(false)]
    public delegate void _DVdrawEvents_CoordMouseMoveEventHandler();
    
    /// <summary>
    /// ComVisible(false) keeps each delegate out of what COM sees. COM reaches handlers only
    /// through the sink helper's _DVdrawEvents methods.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVdrawEvents_LeftMouseButtonDownEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_MouseDownEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_DrawEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_EntityDrawEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_MouseMoveEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_MouseUpEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_DrawAfterEntityEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_DrawAfterEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_ReadyStateChangeEventHandler();
    
    /// <summary>
    /// JobStart, JobEnd, JobError and JobPrompt each have their own type, so one method subscribed
    /// to several of them is converted separately for each event.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVdrawEvents_JobStartEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_JobEndEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_JobErrorEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_JobPromptEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_DefaultDimTxtEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_DrawBackgroundEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_SizeWindowEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_ChangeCoordEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_MouseWheelEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_FilterFigureEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_AfterModifyEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_BeforeModifyEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_NoFileFindEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_OpenURLEventHandler();
    
    /// <summary>
    /// AddEntity handlers use this type, which is separate from
    /// _DVdrawEvents_AfterAddEntityEventHandler further down.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVdrawEvents_AddEntityEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_EraseEntityEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_ScrollViewEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_VDDragDropEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_VDDragOverEventHandler();
    
    /// <summary>
    /// Like the mouse events, the key events pass no key, position or modifier data through their
    /// delegates.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVdrawEvents_KeyDownEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_KeyPressEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_KeyUpEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_DblClickEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_JobMouseDownEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_JobKeyDownEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_JobKeyPressEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_JobLoopEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_UpdateDlgDataEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_CreateControlEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_BeforeOpenDocumentEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_AfterOpenDocumentEventHandler();
    
    /// <summary>
    /// No percentage reaches a handler through this delegate; a handler learns only that the event
    /// was raised.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVdrawEvents_ProgressBarPercentEventHandler();
    
    /// <summary>
    /// This is the type of Program's AfterAddEntity handler. The lambda () =&gt; added++ converts
    /// to it, and the sink helper's m_AfterAddEntityDelegate field stores it.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVdrawEvents_AfterAddEntityEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_FilterPointEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_CommandActionDrawEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_TimerEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_ScreenPaintEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_VDDragEnterExEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_VDDragOverExEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_VDDragDropExEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_VDDragLeaveExEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_MoveGripPointsAtExEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_DrawGripsExEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_GetGripPointsEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_DrawOverAllEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_NeedFileConvertEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_GetOpenFileFilterFormatEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_IsValidOpenFormatEventHandler();
    
    /// <summary>
    /// GetSaveFileFilterFormat, GetOpenFileFilterFormat and IsValidOpenFormat all return void, so
    /// no filter string or answer comes back through these delegates.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVdrawEvents_GetSaveFileFilterFormatEventHandler();
    
    /// <summary>
    /// GetPassword's delegate also returns nothing, so through this signature a handler cannot hand
    /// a value back to the control.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DVdrawEvents_GetPasswordEventHandler();
    
    [ComVisible(false)]
    public delegate void _DVdrawEvents_CommandIdEventHandler();
}
