/*
 * Implements the control's event source interface with one public delegate field per event, so the
 * control can call into managed handlers. The provider makes one helper per subscription, sets one
 * delegate field, advises it, and keeps it in m_aEventSinkHelpers. The cookie in m_dwCookie is
 * what ReleaseConnections passes to Unadvise when the provider is disposed or finalized. When the
 * control raises an event, it calls the method of that name on each advised helper; that method
 * invokes its field if the field is set and otherwise returns. With Program's single
 * AfterAddEntity subscription, only AfterAddEntity reaches a handler.
 */
namespace VDProLib5
{
    using System;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// One sink per subscription: the provider sets a single delegate field and advises it, and
    /// the control calls the method of the event it raises.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DVdrawEvents_SinkHelper : _DVdrawEvents
    {
        
        // Fields
        public int m_dwCookie;
        
        /// <summary>
        /// A helper made by the provider has only one of these fields set, and the rest stay null,
        /// so the control's calls for those events end at the null check. The provider writes the
        /// fields directly, which their public access allows. ClassInterfaceType.None on the class
        /// keeps them out of any generated COM class interface, leaving _DVdrawEvents as the
        /// interface COM sees.
        /// </summary>
        public _DVdrawEvents_CoordMouseMoveEventHandler m_CoordMouseMoveDelegate;
        public _DVdrawEvents_LeftMouseButtonDownEventHandler m_LeftMouseButtonDownDelegate;
        public _DVdrawEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _DVdrawEvents_DrawEventHandler m_DrawDelegate;
        public _DVdrawEvents_EntityDrawEventHandler m_EntityDrawDelegate;
        public _DVdrawEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _DVdrawEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _DVdrawEvents_DrawAfterEntityEventHandler m_DrawAfterEntityDelegate;
        public _DVdrawEvents_DrawAfterEventHandler m_DrawAfterDelegate;
        public _DVdrawEvents_ReadyStateChangeEventHandler m_ReadyStateChangeDelegate;
        public _DVdrawEvents_JobStartEventHandler m_JobStartDelegate;
        public _DVdrawEvents_JobEndEventHandler m_JobEndDelegate;
        public _DVdrawEvents_JobErrorEventHandler m_JobErrorDelegate;
        public _DVdrawEvents_JobPromptEventHandler m_JobPromptDelegate;
        public _DVdrawEvents_DefaultDimTxtEventHandler m_DefaultDimTxtDelegate;
        public _DVdrawEvents_DrawBackgroundEventHandler m_DrawBackgroundDelegate;
        public _DVdrawEvents_SizeWindowEventHandler m_SizeWindowDelegate;
        public _DVdrawEvents_ChangeCoordEventHandler m_ChangeCoordDelegate;
        public _DVdrawEvents_MouseWheelEventHandler m_MouseWheelDelegate;
        public _DVdrawEvents_FilterFigureEventHandler m_FilterFigureDelegate;
        public _DVdrawEvents_AfterModifyEventHandler m_AfterModifyDelegate;
        public _DVdrawEvents_BeforeModifyEventHandler m_BeforeModifyDelegate;
        public _DVdrawEvents_NoFileFindEventHandler m_NoFileFindDelegate;
        public _DVdrawEvents_OpenURLEventHandler m_OpenURLDelegate;
        public _DVdrawEvents_AddEntityEventHandler m_AddEntityDelegate;
        public _DVdrawEvents_EraseEntityEventHandler m_EraseEntityDelegate;
        public _DVdrawEvents_ScrollViewEventHandler m_ScrollViewDelegate;
        public _DVdrawEvents_VDDragDropEventHandler m_VDDragDropDelegate;
        public _DVdrawEvents_VDDragOverEventHandler m_VDDragOverDelegate;
        public _DVdrawEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _DVdrawEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _DVdrawEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _DVdrawEvents_DblClickEventHandler m_DblClickDelegate;
        public _DVdrawEvents_JobMouseDownEventHandler m_JobMouseDownDelegate;
        public _DVdrawEvents_JobKeyDownEventHandler m_JobKeyDownDelegate;
        public _DVdrawEvents_JobKeyPressEventHandler m_JobKeyPressDelegate;
        public _DVdrawEvents_JobLoopEventHandler m_JobLoopDelegate;
        public _DVdrawEvents_UpdateDlgDataEventHandler m_UpdateDlgDataDelegate;
        public _DVdrawEvents_CreateControlEventHandler m_CreateControlDelegate;
        public _DVdrawEvents_BeforeOpenDocumentEventHandler m_BeforeOpenDocumentDelegate;
        public _DVdrawEvents_AfterOpenDocumentEventHandler m_AfterOpenDocumentDelegate;
        public _DVdrawEvents_ProgressBarPercentEventHandler m_ProgressBarPercentDelegate;
        /// <summary>
        /// Program's subscription sets this field: the lambda () =&gt; added++ is stored here, and
        /// AfterAddEntity below calls it once for each call the control makes.
        /// </summary>
        public _DVdrawEvents_AfterAddEntityEventHandler m_AfterAddEntityDelegate;
        public _DVdrawEvents_FilterPointEventHandler m_FilterPointDelegate;
        public _DVdrawEvents_CommandActionDrawEventHandler m_CommandActionDrawDelegate;
        public _DVdrawEvents_TimerEventHandler m_TimerDelegate;
        public _DVdrawEvents_ScreenPaintEventHandler m_ScreenPaintDelegate;
        public _DVdrawEvents_VDDragEnterExEventHandler m_VDDragEnterExDelegate;
        public _DVdrawEvents_VDDragOverExEventHandler m_VDDragOverExDelegate;
        public _DVdrawEvents_VDDragDropExEventHandler m_VDDragDropExDelegate;
        public _DVdrawEvents_VDDragLeaveExEventHandler m_VDDragLeaveExDelegate;
        public _DVdrawEvents_MoveGripPointsAtExEventHandler m_MoveGripPointsAtExDelegate;
        public _DVdrawEvents_DrawGripsExEventHandler m_DrawGripsExDelegate;
        public _DVdrawEvents_GetGripPointsEventHandler m_GetGripPointsDelegate;
        public _DVdrawEvents_DrawOverAllEventHandler m_DrawOverAllDelegate;
        public _DVdrawEvents_NeedFileConvertEventHandler m_NeedFileConvertDelegate;
        public _DVdrawEvents_GetOpenFileFilterFormatEventHandler m_GetOpenFileFilterFormatDelegate;
        public _DVdrawEvents_IsValidOpenFormatEventHandler m_IsValidOpenFormatDelegate;
        public _DVdrawEvents_GetSaveFileFilterFormatEventHandler m_GetSaveFileFilterFormatDelegate;
        public _DVdrawEvents_GetPasswordEventHandler m_GetPasswordDelegate;
        public _DVdrawEvents_CommandIdEventHandler m_CommandIdDelegate;
        
        // Methods
        internal _DVdrawEvents_SinkHelper()
        {
            // The cookie starts at zero until the provider records the connection's cookie here.
            // ReleaseConnections later hands this value to Unadvise to disconnect this helper. The
            // internal constructor lets only code in this assembly, such as the provider, create
            // helpers.
            this.m_dwCookie = 0;
        }
        
        /// <summary>
        /// Every event method follows this pattern: read the field, and call the delegate only if
        /// it is set, so an event with no handler on this helper does nothing. Nothing here catches
        /// an exception thrown by the delegate.
        /// </summary>
        public void CoordMouseMove()
        {
            // This null test lets a helper with a single field set answer every method of the
            // interface without a null reference error.
            if ((this.m_CoordMouseMoveDelegate != null))
            {
                this.m_CoordMouseMoveDelegate();
            }
        }
        
        public void LeftMouseButtonDown()
        {
            if ((this.m_LeftMouseButtonDownDelegate != null))
            {
                this.m_LeftMouseButtonDownDelegate();
            }
        }
        
        public void MouseDown()
        {
            if ((this.m_MouseDownDelegate != null))
            {
                this.m_MouseDownDelegate();
            }
        }
        
        /// <summary>
        /// Draw, EntityDraw, DrawAfterEntity and DrawAfter are separate methods with separate
        /// fields, so a helper subscribed to Draw does not react to the others.
        /// </summary>
        public void Draw()
        {
            if ((this.m_DrawDelegate != null))
            {
                this.m_DrawDelegate();
            }
        }
        
        public void EntityDraw()
        {
            if ((this.m_EntityDrawDelegate != null))
            {
                this.m_EntityDrawDelegate();
            }
        }
        
        /// <summary>
        /// MouseMove and CoordMouseMove each go through their own field, so a handler on one sees
        /// nothing of the other.
        /// </summary>
        public void MouseMove()
        {
            if ((this.m_MouseMoveDelegate != null))
            {
                this.m_MouseMoveDelegate();
            }
        }
        
        public void MouseUp()
        {
            if ((this.m_MouseUpDelegate != null))
            {
                this.m_MouseUpDelegate();
            }
        }
        
        public void DrawAfterEntity()
        {
            if ((this.m_DrawAfterEntityDelegate != null))
            {
                this.m_DrawAfterEntityDelegate();
            }
        }
        
        public void DrawAfter()
        {
            if ((this.m_DrawAfterDelegate != null))
            {
                this.m_DrawAfterDelegate();
            }
        }
        
        public void ReadyStateChange()
        {
            if ((this.m_ReadyStateChangeDelegate != null))
            {
                this.m_ReadyStateChangeDelegate();
            }
        }
        
        /// <summary>
        /// JobStart and JobEnd arrive as separate calls with separate fields, so any pairing of the
        /// two is left to the handlers.
        /// </summary>
        public void JobStart()
        {
            if ((this.m_JobStartDelegate != null))
            {
                this.m_JobStartDelegate();
            }
        }
        
        public void JobEnd()
        {
            if ((this.m_JobEndDelegate != null))
            {
                this.m_JobEndDelegate();
            }
        }
        
        public void JobError()
        {
            if ((this.m_JobErrorDelegate != null))
            {
                this.m_JobErrorDelegate();
            }
        }
        
        public void JobPrompt()
        {
            if ((this.m_JobPromptDelegate != null))
            {
                this.m_JobPromptDelegate();
            }
        }
        
        public void DefaultDimTxt()
        {
            if ((this.m_DefaultDimTxtDelegate != null))
            {
                this.m_DefaultDimTxtDelegate();
            }
        }
        
        public void DrawBackground()
        {
            if ((this.m_DrawBackgroundDelegate != null))
            {
                this.m_DrawBackgroundDelegate();
            }
        }
        
        public void SizeWindow()
        {
            if ((this.m_SizeWindowDelegate != null))
            {
                this.m_SizeWindowDelegate();
            }
        }
        
        public void ChangeCoord()
        {
            if ((this.m_ChangeCoordDelegate != null))
            {
                this.m_ChangeCoordDelegate();
            }
        }
        
        public void MouseWheel()
        {
            if ((this.m_MouseWheelDelegate != null))
            {
                this.m_MouseWheelDelegate();
            }
        }
        
        public void FilterFigure()
        {
            if ((this.m_FilterFigureDelegate != null))
            {
                this.m_FilterFigureDelegate();
            }
        }
        
        /// <summary>
        /// AfterModify and BeforeModify mirror each other with separate fields; on a helper
        /// subscribed to one, the other returns at its check.
        /// </summary>
        public void AfterModify()
        {
            if ((this.m_AfterModifyDelegate != null))
            {
                this.m_AfterModifyDelegate();
            }
        }
        
        public void BeforeModify()
        {
            if ((this.m_BeforeModifyDelegate != null))
            {
                this.m_BeforeModifyDelegate();
            }
        }
        
        public void NoFileFind()
        {
            if ((this.m_NoFileFindDelegate != null))
            {
                this.m_NoFileFindDelegate();
            }
        }
        
        public void OpenURL()
        {
            if ((this.m_OpenURLDelegate != null))
            {
                this.m_OpenURLDelegate();
            }
        }
        
        /// <summary>
        /// AddEntity has its own field, separate from AfterAddEntity. Program sets only the latter,
        /// so in its run this method returns at the check.
        /// </summary>
        public void AddEntity()
        {
            if ((this.m_AddEntityDelegate != null))
            {
                this.m_AddEntityDelegate();
            }
        }
        
        public void EraseEntity()
        {
            if ((this.m_EraseEntityDelegate != null))
            {
                this.m_EraseEntityDelegate();
            }
        }
        
        public void ScrollView()
        {
            if ((this.m_ScrollViewDelegate != null))
            {
                this.m_ScrollViewDelegate();
            }
        }
        
        /// <summary>
        /// VDDragDrop and VDDragOver here, and VDDragDropEx and VDDragOverEx further down, are
        /// separate methods, each dispatched only to its own field.
        /// </summary>
        public void VDDragDrop()
        {
            if ((this.m_VDDragDropDelegate != null))
            {
                this.m_VDDragDropDelegate();
            }
        }
        
        public void VDDragOver()
        {
            if ((this.m_VDDragOverDelegate != null))
            {
                this.m_VDDragOverDelegate();
            }
        }
        
        /// <summary>
        /// KeyDown, KeyPress and KeyUp pass no key data, so a handler subscribed to them learns
        /// only that the call happened.
        /// </summary>
        public void KeyDown()
        {
            if ((this.m_KeyDownDelegate != null))
            {
                this.m_KeyDownDelegate();
            }
        }
        
        public void KeyPress()
        {
            if ((this.m_KeyPressDelegate != null))
            {
                this.m_KeyPressDelegate();
            }
        }
        
        public void KeyUp()
        {
            if ((this.m_KeyUpDelegate != null))
            {
                this.m_KeyUpDelegate();
            }
        }
        
        public void DblClick()
        {
            if ((this.m_DblClickDelegate != null))
            {
                this.m_DblClickDelegate();
            }
        }
        
        public void JobMouseDown()
        {
            if ((this.m_JobMouseDownDelegate != null))
            {
                this.m_JobMouseDownDelegate();
            }
        }
        
        public void JobKeyDown()
        {
            if ((this.m_JobKeyDownDelegate != null))
            {
                this.m_JobKeyDownDelegate();
            }
        }
        
        public void JobKeyPress()
        {
            if ((this.m_JobKeyPressDelegate != null))
            {
                this.m_JobKeyPressDelegate();
            }
        }
        
        /// <summary>
        /// The field is read afresh on every call, so if the control raises JobLoop repeatedly, a
        /// change to m_JobLoopDelegate applies from the next call on.
        /// </summary>
        public void JobLoop()
        {
            if ((this.m_JobLoopDelegate != null))
            {
                this.m_JobLoopDelegate();
            }
        }
        
        public void UpdateDlgData()
        {
            if ((this.m_UpdateDlgDataDelegate != null))
            {
                this.m_UpdateDlgDataDelegate();
            }
        }
        
        public void CreateControl()
        {
            if ((this.m_CreateControlDelegate != null))
            {
                this.m_CreateControlDelegate();
            }
        }
        
        /// <summary>
        /// BeforeOpenDocument and AfterOpenDocument run their handlers in whatever order the
        /// control calls these methods; the helper adds no ordering of its own.
        /// </summary>
        public void BeforeOpenDocument()
        {
            if ((this.m_BeforeOpenDocumentDelegate != null))
            {
                this.m_BeforeOpenDocumentDelegate();
            }
        }
        
        public void AfterOpenDocument()
        {
            if ((this.m_AfterOpenDocumentDelegate != null))
            {
                this.m_AfterOpenDocumentDelegate();
            }
        }
        
        /// <summary>
        /// Each call the control makes runs the handler once. With no arguments, a handler can
        /// count or react to the call but cannot read a percentage from it.
        /// </summary>
        public void ProgressBarPercent()
        {
            if ((this.m_ProgressBarPercentDelegate != null))
            {
                this.m_ProgressBarPercentDelegate();
            }
        }
        
        /// <summary>
        /// This is the path Program's counter takes: the control calls this method on the advised
        /// helper, the field holds the lambda, and each call adds one to added. For example, if the
        /// control raised AfterAddEntity three times during the export, Program would print that it
        /// ran 3 times.
        /// </summary>
        public void AfterAddEntity()
        {
            if ((this.m_AfterAddEntityDelegate != null))
            {
                this.m_AfterAddEntityDelegate();
            }
        }
        
        public void FilterPoint()
        {
            if ((this.m_FilterPointDelegate != null))
            {
                this.m_FilterPointDelegate();
            }
        }
        
        public void CommandActionDraw()
        {
            if ((this.m_CommandActionDrawDelegate != null))
            {
                this.m_CommandActionDrawDelegate();
            }
        }
        
        /// <summary>
        /// Timer is handled like every other event here; the helper neither throttles nor queues
        /// repeated calls.
        /// </summary>
        public void Timer()
        {
            if ((this.m_TimerDelegate != null))
            {
                this.m_TimerDelegate();
            }
        }
        
        public void ScreenPaint()
        {
            if ((this.m_ScreenPaintDelegate != null))
            {
                this.m_ScreenPaintDelegate();
            }
        }
        
        public void VDDragEnterEx()
        {
            if ((this.m_VDDragEnterExDelegate != null))
            {
                this.m_VDDragEnterExDelegate();
            }
        }
        
        public void VDDragOverEx()
        {
            if ((this.m_VDDragOverExDelegate != null))
            {
                this.m_VDDragOverExDelegate();
            }
        }
        
        public void VDDragDropEx()
        {
            if ((this.m_VDDragDropExDelegate != null))
            {
                this.m_VDDragDropExDelegate();
            }
        }
        
        public void VDDragLeaveEx()
        {
            if ((this.m_VDDragLeaveExDelegate != null))
            {
                this.m_VDDragLeaveExDelegate();
            }
        }
        
        /// <summary>
        /// The grip events pass no point data through this helper, because the handler is called
        /// with no arguments.
        /// </summary>
        public void MoveGripPointsAtEx()
        {
            if ((this.m_MoveGripPointsAtExDelegate != null))
            {
                this.m_MoveGripPointsAtExDelegate();
            }
        }
        
        public void DrawGripsEx()
        {
            if ((this.m_DrawGripsExDelegate != null))
            {
                this.m_DrawGripsExDelegate();
            }
        }
        
        public void GetGripPoints()
        {
            if ((this.m_GetGripPointsDelegate != null))
            {
                this.m_GetGripPointsDelegate();
            }
        }
        
        public void DrawOverAll()
        {
            if ((this.m_DrawOverAllDelegate != null))
            {
                this.m_DrawOverAllDelegate();
            }
        }
        
        /// <summary>
        /// As with every method here, the delegate returns void, so nothing a handler computes
        /// comes back through this call.
        /// </summary>
        public void NeedFileConvert()
        {
            if ((this.m_NeedFileConvertDelegate != null))
            {
                this.m_NeedFileConvertDelegate();
            }
        }
        
        public void GetOpenFileFilterFormat()
        {
            if ((this.m_GetOpenFileFilterFormatDelegate != null))
            {
                this.m_GetOpenFileFilterFormatDelegate();
            }
        }
        
        public void IsValidOpenFormat()
        {
            if ((this.m_IsValidOpenFormatDelegate != null))
            {
                this.m_IsValidOpenFormatDelegate();
            }
        }
        
        public void GetSaveFileFilterFormat()
        {
            if ((this.m_GetSaveFileFilterFormatDelegate != null))
            {
                this.m_GetSaveFileFilterFormatDelegate();
            }
        }
        
        /// <summary>
        /// Returns nothing to the control, whether or not the field is set.
        /// </summary>
        public void GetPassword()
        {
            if ((this.m_GetPasswordDelegate != null))
            {
                this.m_GetPasswordDelegate();
            }
        }
        
        /// <summary>
        /// CommandId is the last event method; like the rest, it returns normally when
        /// m_CommandIdDelegate is null.
        /// </summary>
        public void CommandId()
        {
            if ((this.m_CommandIdDelegate != null))
            {
                this.m_CommandIdDelegate();
            }
        }
    }
}
