/*
 * Binds named elements of the window's markup to fields of the partial MainWindow class and
 * attaches the class's handlers to them, one element per call to the explicit
 * IComponentConnector.Connect. The WPF XAML loader passes an integer connectionId together with
 * the object it built for that element. The switch casts the object to the element's type, stores
 * it in the matching field and, for interactive elements, subscribes mouse, load, window or text
 * events. Many clickable parts are an Image and a Label that get the same handler set, so pointing
 * at or pressing either one gives the same behavior. Ids run from 1 to 119 with no gaps, each case
 * returns, and only an unmatched id reaches the final assignment to _contentLoaded.
 */
using System;

namespace GameFirst_IV_3
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Because Connect is implemented explicitly, it can only be called through an
        /// IComponentConnector reference, which is how the XAML loader reaches it. The
        /// DebuggerNonUserCode attribute lets a debugger running with Just My Code step over this
        /// method. EditorBrowsable Never hides the method from IntelliSense.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            // Each case ends in return, so a single call stores one field and attaches at most one
            // set of handlers. Subscriptions never run on into the next case, and any id without a
            // case skips the switch entirely.
            switch (connectionId)
            {
            // Id 1 is the window element itself. The explicit cast throws InvalidCastException if
            // target is not a MainWindow, so a mismatch between the markup root and this class
            // shows up here, before any handler is attached.
            case 1:
                ((GameFirst_IV_3.MainWindow)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded_1);
                // Loaded is subscribed through target, while StateChanged, Closing and Closed use
                // this. All four end up on the same object when the loader passes this window as
                // target, which is the case in which the id 1 cast succeeds for the root.
                this.StateChanged += new System.EventHandler(this.Window_StateChanged_1);
                // Closing uses a CancelEventHandler, so Window_Closing_1 can set Cancel on its
                // CancelEventArgs and keep the window open. Closed, attached on the next line, is
                // raised only after closing has gone ahead and offers no way to stop it.
                this.Closing += new System.ComponentModel.CancelEventHandler(this.Window_Closing_1);
                this.Closed += new System.EventHandler(this.Window_Closed_1);
                return;
            case 2:
                // The grid is stored as a reference only. Nothing in this method reacts to it, so
                // its contents can be changed through main_grid but it raises nothing into the
                // class through these subscriptions.
                this.main_grid = ((System.Windows.Controls.Grid)(target));
                return;
            case 3:
                // close_btn listens to MouseLeftButtonDown and MouseLeftButtonUp instead of the
                // general MouseDown and MouseUp. A right or middle click on the close image
                // therefore reaches neither close_btn_MouseDown nor close_btn_MouseUp.
                this.close_btn = ((System.Windows.Controls.Image)(target));
                
                #line 104 "..\..\MainWindow.xaml"
                // Each #line directive makes the next statement report against the element's line
                // in MainWindow.xaml, so an error or breakpoint for the handler name points at the
                // markup. The following #line default and #line hidden restore normal numbering
                // and keep the plumbing lines out of stepping.
                this.close_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.close_btn_MouseEnter);
                
                #line default
                #line hidden
                
                #line 104 "..\..\MainWindow.xaml"
                // MouseEnter and MouseLeave are subscribed as a pair so the hover handlers can
                // undo each other. If Connect were called twice with the same id, += would store
                // every handler a second time and each event would then run it twice.
                this.close_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.close_btn_MouseLeave);
                
                #line default
                #line hidden
                
                #line 104 "..\..\MainWindow.xaml"
                this.close_btn.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.close_btn_MouseDown);
                
                #line default
                #line hidden
                
                #line 104 "..\..\MainWindow.xaml"
                this.close_btn.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.close_btn_MouseUp);
                
                #line default
                #line hidden
                return;
            case 4:
                // Unlike close_btn, min_btn uses MouseDown and MouseUp, which are raised for any
                // mouse button. min_btn_MouseDown and min_btn_MouseUp get the pressed button in
                // MouseButtonEventArgs and have to read ChangedButton there if only the left
                // button should count.
                this.min_btn = ((System.Windows.Controls.Image)(target));
                
                #line 107 "..\..\MainWindow.xaml"
                this.min_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.min_btn_MouseEnter);
                
                #line default
                #line hidden
                
                #line 107 "..\..\MainWindow.xaml"
                this.min_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.min_btn_MouseLeave);
                
                #line default
                #line hidden
                
                #line 107 "..\..\MainWindow.xaml"
                // MouseDown and MouseUp are separate events that reach whichever element is under
                // the pointer. A press on this image that is released somewhere else therefore
                // gives min_btn_MouseDown without a matching min_btn_MouseUp, unless the mouse is
                // captured in between.
                this.min_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.min_btn_MouseDown);
                
                #line default
                #line hidden
                
                #line 107 "..\..\MainWindow.xaml"
                this.min_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.min_btn_MouseUp);
                
                #line default
                #line hidden
                return;
            case 5:
                // update_btn subscribes MouseUp before MouseDown. Subscription order only matters
                // among handlers on the same event, so the order here does not change which
                // handler runs first when the image is pressed and released.
                this.update_btn = ((System.Windows.Controls.Image)(target));
                
                #line 110 "..\..\MainWindow.xaml"
                this.update_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.update_btn_MouseEnter);
                
                #line default
                #line hidden
                
                #line 110 "..\..\MainWindow.xaml"
                this.update_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.update_btn_MouseLeave);
                
                #line default
                #line hidden
                
                #line 110 "..\..\MainWindow.xaml"
                this.update_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.update_btn_MouseUp);
                
                #line default
                #line hidden
                
                #line 110 "..\..\MainWindow.xaml"
                // MouseDown is raised for any button, so update_btn_MouseDown runs on a right
                // click as well as a left one unless it checks the button itself.
                this.update_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.update_btn_MouseDown);
                
                #line default
                #line hidden
                return;
            case 6:
                // help_btn gets the same four events as update_btn and min_btn, each wired to its
                // own help_btn_* method. No label shares these handlers, so the image is the only
                // way to reach them.
                this.help_btn = ((System.Windows.Controls.Image)(target));
                
                #line 113 "..\..\MainWindow.xaml"
                this.help_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.help_btn_MouseDown);
                
                #line default
                #line hidden
                
                #line 113 "..\..\MainWindow.xaml"
                this.help_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.help_btn_MouseEnter);
                
                #line default
                #line hidden
                
                #line 113 "..\..\MainWindow.xaml"
                this.help_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.help_btn_MouseLeave);
                
                #line default
                #line hidden
                
                #line 113 "..\..\MainWindow.xaml"
                this.help_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.help_btn_MouseUp);
                
                #line default
                #line hidden
                return;
            case 7:
                // Windows_title gets only MouseLeftButtonDown, with no hover and no release
                // handler. A left press on the title image is therefore the only input from it
                // that reaches the class.
                this.Windows_title = ((System.Windows.Controls.Image)(target));
                
                #line 116 "..\..\MainWindow.xaml"
                this.Windows_title.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.Windows_title_MouseLeftButtonDown);
                
                #line default
                #line hidden
                return;
            case 8:
                // application_tab's four handlers are attached again to application_label in case
                // 12, so the tab image and its caption act as a single target. Changing the name
                // or signature of one of these handlers affects both elements.
                this.application_tab = ((System.Windows.Controls.Image)(target));
                
                #line 119 "..\..\MainWindow.xaml"
                // The handler receives the Image as sender here but the Label when it comes
                // through case 12. A handler that casts sender directly to Image would throw
                // InvalidCastException for the label.
                this.application_tab.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.application_tab_MouseUp);
                
                #line default
                #line hidden
                
                #line 119 "..\..\MainWindow.xaml"
                this.application_tab.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.application_tab_MouseDown);
                
                #line default
                #line hidden
                
                #line 119 "..\..\MainWindow.xaml"
                this.application_tab.MouseEnter += new System.Windows.Input.MouseEventHandler(this.application_tab_MouseEnter);
                
                #line default
                #line hidden
                
                #line 119 "..\..\MainWindow.xaml"
                this.application_tab.MouseLeave += new System.Windows.Input.MouseEventHandler(this.application_tab_MouseLeave);
                
                #line default
                #line hidden
                return;
            case 9:
                // monitor_tab shares all four monitor_tab_* handlers with monitor_label in case
                // 13. The image and the caption therefore produce identical hover and click
                // behavior.
                this.monitor_tab = ((System.Windows.Controls.Image)(target));
                
                #line 122 "..\..\MainWindow.xaml"
                this.monitor_tab.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.monitor_tab_MouseDown);
                
                #line default
                #line hidden
                
                #line 122 "..\..\MainWindow.xaml"
                this.monitor_tab.MouseEnter += new System.Windows.Input.MouseEventHandler(this.monitor_tab_MouseEnter);
                
                #line default
                #line hidden
                
                #line 122 "..\..\MainWindow.xaml"
                this.monitor_tab.MouseLeave += new System.Windows.Input.MouseEventHandler(this.monitor_tab_MouseLeave);
                
                #line default
                #line hidden
                
                #line 122 "..\..\MainWindow.xaml"
                this.monitor_tab.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.monitor_tab_MouseUp);
                
                #line default
                #line hidden
                return;
            case 10:
                // bandwidth_tab is wired to the bendwidth_tab_* handlers, the same four that
                // bandwidth_label receives in case 14. The field name and the handler names differ
                // in spelling, so a search for one does not find the other.
                this.bandwidth_tab = ((System.Windows.Controls.Image)(target));
                
                #line 125 "..\..\MainWindow.xaml"
                this.bandwidth_tab.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.bendwidth_tab_MouseDown);
                
                #line default
                #line hidden
                
                #line 125 "..\..\MainWindow.xaml"
                this.bandwidth_tab.MouseEnter += new System.Windows.Input.MouseEventHandler(this.bendwidth_tab_MouseEnter);
                
                #line default
                #line hidden
                
                #line 125 "..\..\MainWindow.xaml"
                this.bandwidth_tab.MouseLeave += new System.Windows.Input.MouseEventHandler(this.bendwidth_tab_MouseLeave);
                
                #line default
                #line hidden
                
                #line 125 "..\..\MainWindow.xaml"
                this.bandwidth_tab.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.bendwidth_tab_MouseUp);
                
                #line default
                #line hidden
                return;
            case 11:
                // information_tab and information_label in case 15 share the four
                // information_tab_* handlers. The pairing follows the same pattern as the other
                // three top-level tabs.
                this.information_tab = ((System.Windows.Controls.Image)(target));
                
                #line 128 "..\..\MainWindow.xaml"
                this.information_tab.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.information_tab_MouseDown);
                
                #line default
                #line hidden
                
                #line 128 "..\..\MainWindow.xaml"
                this.information_tab.MouseEnter += new System.Windows.Input.MouseEventHandler(this.information_tab_MouseEnter);
                
                #line default
                #line hidden
                
                #line 128 "..\..\MainWindow.xaml"
                this.information_tab.MouseLeave += new System.Windows.Input.MouseEventHandler(this.information_tab_MouseLeave);
                
                #line default
                #line hidden
                
                #line 128 "..\..\MainWindow.xaml"
                this.information_tab.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.information_tab_MouseUp);
                
                #line default
                #line hidden
                return;
            case 12:
                // application_label is a Label but is handed the application_tab_* handlers.
                // MouseEventHandler and MouseButtonEventHandler take an object sender, so the same
                // methods run for both types, and anything type-specific must test the sender
                // first.
                this.application_label = ((System.Windows.Controls.Label)(target));
                
                #line 131 "..\..\MainWindow.xaml"
                this.application_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.application_tab_MouseDown);
                
                #line default
                #line hidden
                
                #line 131 "..\..\MainWindow.xaml"
                this.application_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.application_tab_MouseEnter);
                
                #line default
                #line hidden
                
                #line 131 "..\..\MainWindow.xaml"
                this.application_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.application_tab_MouseLeave);
                
                #line default
                #line hidden
                
                #line 131 "..\..\MainWindow.xaml"
                this.application_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.application_tab_MouseUp);
                
                #line default
                #line hidden
                return;
            case 13:
                // Handlers here are added in the reverse event order of case 9. Since this method
                // adds one handler per event, the order has no effect on behavior.
                this.monitor_label = ((System.Windows.Controls.Label)(target));
                
                #line 132 "..\..\MainWindow.xaml"
                this.monitor_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.monitor_tab_MouseUp);
                
                #line default
                #line hidden
                
                #line 132 "..\..\MainWindow.xaml"
                this.monitor_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.monitor_tab_MouseLeave);
                
                #line default
                #line hidden
                
                #line 132 "..\..\MainWindow.xaml"
                this.monitor_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.monitor_tab_MouseEnter);
                
                #line default
                #line hidden
                
                #line 132 "..\..\MainWindow.xaml"
                this.monitor_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.monitor_tab_MouseDown);
                
                #line default
                #line hidden
                return;
            case 14:
                // bandwidth_label reuses the bendwidth_tab_* handlers of case 10. A click on the
                // caption text and a click on the tab image reach the same four methods.
                this.bandwidth_label = ((System.Windows.Controls.Label)(target));
                
                #line 133 "..\..\MainWindow.xaml"
                this.bandwidth_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.bendwidth_tab_MouseUp);
                
                #line default
                #line hidden
                
                #line 133 "..\..\MainWindow.xaml"
                this.bandwidth_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.bendwidth_tab_MouseLeave);
                
                #line default
                #line hidden
                
                #line 133 "..\..\MainWindow.xaml"
                this.bandwidth_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.bendwidth_tab_MouseEnter);
                
                #line default
                #line hidden
                
                #line 133 "..\..\MainWindow.xaml"
                this.bandwidth_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.bendwidth_tab_MouseDown);
                
                #line default
                #line hidden
                return;
            case 15:
                // information_label completes the fourth image-and-caption pair. It is wired to
                // the same information_tab_* methods as case 11.
                this.information_label = ((System.Windows.Controls.Label)(target));
                
                #line 134 "..\..\MainWindow.xaml"
                this.information_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.information_tab_MouseUp);
                
                #line default
                #line hidden
                
                #line 134 "..\..\MainWindow.xaml"
                this.information_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.information_tab_MouseLeave);
                
                #line default
                #line hidden
                
                #line 134 "..\..\MainWindow.xaml"
                this.information_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.information_tab_MouseEnter);
                
                #line default
                #line hidden
                
                #line 134 "..\..\MainWindow.xaml"
                this.information_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.information_tab_MouseDown);
                
                #line default
                #line hidden
                return;
            case 16:
                // Cases 16 to 20 store the main TabControl, the application TabItem, the
                // mode_select TabControl and its auto and manual TabItems. None gets a handler
                // here, so nothing in this method reacts when their selected tab changes.
                this.main_tabcontrol = ((System.Windows.Controls.TabControl)(target));
                return;
            case 17:
                this.application_controltab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 18:
                this.mode_select = ((System.Windows.Controls.TabControl)(target));
                return;
            case 19:
                this.auto_tab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 20:
                this.manual_tab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 21:
                // The four profile images each get their own hover and press handler set:
                // gamemode_*, mediamode_*, filemode_* and usermode_*. Their caption labels in
                // cases 25 to 28 get none of these handlers.
                this.profile_game_btn = ((System.Windows.Controls.Image)(target));
                
                #line 308 "..\..\MainWindow.xaml"
                // gamemode_down is attached to MouseDown, so it fires on any button press over the
                // image, not only the left button.
                this.profile_game_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.gamemode_down);
                
                #line default
                #line hidden
                
                #line 308 "..\..\MainWindow.xaml"
                this.profile_game_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.gamemode_enter);
                
                #line default
                #line hidden
                
                #line 308 "..\..\MainWindow.xaml"
                this.profile_game_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.gamemode_leave);
                
                #line default
                #line hidden
                
                #line 308 "..\..\MainWindow.xaml"
                this.profile_game_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.gamemode_up);
                
                #line default
                #line hidden
                return;
            case 22:
                // profile_media_btn follows the same four-event pattern with the mediamode_*
                // handlers. It has no caption label wired to the same methods.
                this.profile_media_btn = ((System.Windows.Controls.Image)(target));
                
                #line 311 "..\..\MainWindow.xaml"
                this.profile_media_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.mediamode_down);
                
                #line default
                #line hidden
                
                #line 311 "..\..\MainWindow.xaml"
                this.profile_media_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.mediamode_enter);
                
                #line default
                #line hidden
                
                #line 311 "..\..\MainWindow.xaml"
                this.profile_media_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.mediamode_leave);
                
                #line default
                #line hidden
                
                #line 311 "..\..\MainWindow.xaml"
                this.profile_media_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.mediamode_up);
                
                #line default
                #line hidden
                return;
            case 23:
                // profile_file_btn uses the filemode_* handlers and, like the other profile
                // images, responds to hover as well as press and release.
                this.profile_file_btn = ((System.Windows.Controls.Image)(target));
                
                #line 314 "..\..\MainWindow.xaml"
                this.profile_file_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.filemode_down);
                
                #line default
                #line hidden
                
                #line 314 "..\..\MainWindow.xaml"
                this.profile_file_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.filemode_enter);
                
                #line default
                #line hidden
                
                #line 314 "..\..\MainWindow.xaml"
                this.profile_file_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.filemode_leave);
                
                #line default
                #line hidden
                
                #line 314 "..\..\MainWindow.xaml"
                this.profile_file_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.filemode_up);
                
                #line default
                #line hidden
                return;
            case 24:
                // profile_user_btn is the last of the four profile images and is wired to the
                // usermode_* handlers.
                this.profile_user_btn = ((System.Windows.Controls.Image)(target));
                
                #line 317 "..\..\MainWindow.xaml"
                this.profile_user_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.usermode_down);
                
                #line default
                #line hidden
                
                #line 317 "..\..\MainWindow.xaml"
                this.profile_user_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.usermode_enter);
                
                #line default
                #line hidden
                
                #line 317 "..\..\MainWindow.xaml"
                this.profile_user_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.usermode_leave);
                
                #line default
                #line hidden
                
                #line 317 "..\..\MainWindow.xaml"
                this.profile_user_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.usermode_up);
                
                #line default
                #line hidden
                return;
            case 25:
                // The four profile labels in cases 25 to 28 are stored without handlers, unlike
                // the tab captions above. Clicking the caption text does not call gamemode_down or
                // its siblings through any subscription made here; only the images do.
                this.profile_game = ((System.Windows.Controls.Label)(target));
                return;
            case 26:
                this.profile_media = ((System.Windows.Controls.Label)(target));
                return;
            case 27:
                this.profile_file = ((System.Windows.Controls.Label)(target));
                return;
            case 28:
                this.profile_user = ((System.Windows.Controls.Label)(target));
                return;
            case 29:
                // mode_auto, a Label, and mode_auto_btn, an Image in case 31, share the automode_*
                // handlers. mode_manual and mode_manual_btn share manual_* in the same way, so the
                // auto or manual choice can be made from either the text or the image.
                this.mode_auto = ((System.Windows.Controls.Label)(target));
                
                #line 337 "..\..\MainWindow.xaml"
                this.mode_auto.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.automode_down);
                
                #line default
                #line hidden
                
                #line 337 "..\..\MainWindow.xaml"
                this.mode_auto.MouseEnter += new System.Windows.Input.MouseEventHandler(this.automode_enter);
                
                #line default
                #line hidden
                
                #line 337 "..\..\MainWindow.xaml"
                this.mode_auto.MouseLeave += new System.Windows.Input.MouseEventHandler(this.automode_leave);
                
                #line default
                #line hidden
                
                #line 337 "..\..\MainWindow.xaml"
                this.mode_auto.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.automode_up);
                
                #line default
                #line hidden
                return;
            case 30:
                // mode_manual uses the manual_* handlers, not a mode_manual_* set. These are the
                // same four methods that mode_manual_btn receives in case 32.
                this.mode_manual = ((System.Windows.Controls.Label)(target));
                
                #line 338 "..\..\MainWindow.xaml"
                this.mode_manual.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.manual_down);
                
                #line default
                #line hidden
                
                #line 338 "..\..\MainWindow.xaml"
                this.mode_manual.MouseEnter += new System.Windows.Input.MouseEventHandler(this.manual_enter);
                
                #line default
                #line hidden
                
                #line 338 "..\..\MainWindow.xaml"
                this.mode_manual.MouseLeave += new System.Windows.Input.MouseEventHandler(this.manual_leave);
                
                #line default
                #line hidden
                
                #line 338 "..\..\MainWindow.xaml"
                this.mode_manual.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.manual_up);
                
                #line default
                #line hidden
                return;
            case 31:
                // mode_auto_btn repeats case 29's automode_* wiring on the image. Any state those
                // handlers keep is shared between the label and the image, because both call the
                // same methods.
                this.mode_auto_btn = ((System.Windows.Controls.Image)(target));
                
                #line 343 "..\..\MainWindow.xaml"
                this.mode_auto_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.automode_down);
                
                #line default
                #line hidden
                
                #line 343 "..\..\MainWindow.xaml"
                this.mode_auto_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.automode_enter);
                
                #line default
                #line hidden
                
                #line 343 "..\..\MainWindow.xaml"
                this.mode_auto_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.automode_leave);
                
                #line default
                #line hidden
                
                #line 343 "..\..\MainWindow.xaml"
                this.mode_auto_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.automode_up);
                
                #line default
                #line hidden
                return;
            case 32:
                // mode_manual_btn repeats case 30's manual_* wiring on the image.
                this.mode_manual_btn = ((System.Windows.Controls.Image)(target));
                
                #line 345 "..\..\MainWindow.xaml"
                this.mode_manual_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.manual_down);
                
                #line default
                #line hidden
                
                #line 345 "..\..\MainWindow.xaml"
                this.mode_manual_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.manual_enter);
                
                #line default
                #line hidden
                
                #line 345 "..\..\MainWindow.xaml"
                this.mode_manual_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.manual_leave);
                
                #line default
                #line hidden
                
                #line 345 "..\..\MainWindow.xaml"
                this.mode_manual_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.manual_up);
                
                #line default
                #line hidden
                return;
            case 33:
                // app_list_panel is a StackPanel kept only as a field. Rows can be added to its
                // Children through this reference; no events are attached to it here.
                this.app_list_panel = ((System.Windows.Controls.StackPanel)(target));
                return;
            case 34:
                // title_name is stored without handlers.
                this.title_name = ((System.Windows.Controls.Label)(target));
                return;
            case 35:
                // The sort controls come as image-and-label pairs: sort_by_name with
                // sort_by_name_label in case 39, priority with 40, download with 41 and upload
                // with 42. Each pair shares one set of sort_*_down, enter, leave and up handlers.
                this.sort_by_name = ((System.Windows.Controls.Image)(target));
                
                #line 365 "..\..\MainWindow.xaml"
                this.sort_by_name.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.sort_name_down);
                
                #line default
                #line hidden
                
                #line 365 "..\..\MainWindow.xaml"
                this.sort_by_name.MouseEnter += new System.Windows.Input.MouseEventHandler(this.sort_name_enter);
                
                #line default
                #line hidden
                
                #line 365 "..\..\MainWindow.xaml"
                this.sort_by_name.MouseLeave += new System.Windows.Input.MouseEventHandler(this.sort_name_leave);
                
                #line default
                #line hidden
                
                #line 365 "..\..\MainWindow.xaml"
                this.sort_by_name.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.sort_name_up);
                
                #line default
                #line hidden
                return;
            case 36:
                // sort_by_priority gets the sort_priority_* handlers, which case 40 also attaches
                // to its label.
                this.sort_by_priority = ((System.Windows.Controls.Image)(target));
                
                #line 365 "..\..\MainWindow.xaml"
                this.sort_by_priority.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.sort_priority_down);
                
                #line default
                #line hidden
                
                #line 365 "..\..\MainWindow.xaml"
                this.sort_by_priority.MouseEnter += new System.Windows.Input.MouseEventHandler(this.sort_priority_enter);
                
                #line default
                #line hidden
                
                #line 365 "..\..\MainWindow.xaml"
                this.sort_by_priority.MouseLeave += new System.Windows.Input.MouseEventHandler(this.sort_priority_leave);
                
                #line default
                #line hidden
                
                #line 365 "..\..\MainWindow.xaml"
                this.sort_by_priority.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.sort_priority_up);
                
                #line default
                #line hidden
                return;
            case 37:
                // sort_by_download gets the sort_download_* handlers, which are shared with
                // sort_by_download_label in case 41.
                this.sort_by_download = ((System.Windows.Controls.Image)(target));
                
                #line 367 "..\..\MainWindow.xaml"
                this.sort_by_download.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.sort_download_down);
                
                #line default
                #line hidden
                
                #line 367 "..\..\MainWindow.xaml"
                this.sort_by_download.MouseEnter += new System.Windows.Input.MouseEventHandler(this.sort_download_enter);
                
                #line default
                #line hidden
                
                #line 367 "..\..\MainWindow.xaml"
                this.sort_by_download.MouseLeave += new System.Windows.Input.MouseEventHandler(this.sort_download_leave);
                
                #line default
                #line hidden
                
                #line 367 "..\..\MainWindow.xaml"
                this.sort_by_download.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.sort_download_up);
                
                #line default
                #line hidden
                return;
            case 38:
                // sort_by_upload gets the sort_upload_* handlers, which are shared with
                // sort_by_upload_label in case 42.
                this.sort_by_upload = ((System.Windows.Controls.Image)(target));
                
                #line 369 "..\..\MainWindow.xaml"
                this.sort_by_upload.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.sort_upload_down);
                
                #line default
                #line hidden
                
                #line 369 "..\..\MainWindow.xaml"
                this.sort_by_upload.MouseEnter += new System.Windows.Input.MouseEventHandler(this.sort_upload_enter);
                
                #line default
                #line hidden
                
                #line 369 "..\..\MainWindow.xaml"
                this.sort_by_upload.MouseLeave += new System.Windows.Input.MouseEventHandler(this.sort_upload_leave);
                
                #line default
                #line hidden
                
                #line 369 "..\..\MainWindow.xaml"
                this.sort_by_upload.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.sort_upload_up);
                
                #line default
                #line hidden
                return;
            case 39:
                // sort_by_name_label repeats case 35's wiring, so a click on the word and a click
                // on the image sort the same way.
                this.sort_by_name_label = ((System.Windows.Controls.Label)(target));
                
                #line 366 "..\..\MainWindow.xaml"
                this.sort_by_name_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.sort_name_down);
                
                #line default
                #line hidden
                
                #line 366 "..\..\MainWindow.xaml"
                this.sort_by_name_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.sort_name_enter);
                
                #line default
                #line hidden
                
                #line 366 "..\..\MainWindow.xaml"
                this.sort_by_name_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.sort_name_leave);
                
                #line default
                #line hidden
                
                #line 366 "..\..\MainWindow.xaml"
                this.sort_by_name_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.sort_name_up);
                
                #line default
                #line hidden
                return;
            case 40:
                // sort_by_priority_label repeats case 36's sort_priority_* wiring on the caption.
                this.sort_by_priority_label = ((System.Windows.Controls.Label)(target));
                
                #line 366 "..\..\MainWindow.xaml"
                this.sort_by_priority_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.sort_priority_down);
                
                #line default
                #line hidden
                
                #line 366 "..\..\MainWindow.xaml"
                this.sort_by_priority_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.sort_priority_enter);
                
                #line default
                #line hidden
                
                #line 366 "..\..\MainWindow.xaml"
                this.sort_by_priority_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.sort_priority_leave);
                
                #line default
                #line hidden
                
                #line 366 "..\..\MainWindow.xaml"
                this.sort_by_priority_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.sort_priority_up);
                
                #line default
                #line hidden
                return;
            case 41:
                // sort_by_download_label repeats case 37's sort_download_* wiring on the caption.
                this.sort_by_download_label = ((System.Windows.Controls.Label)(target));
                
                #line 368 "..\..\MainWindow.xaml"
                this.sort_by_download_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.sort_download_down);
                
                #line default
                #line hidden
                
                #line 368 "..\..\MainWindow.xaml"
                this.sort_by_download_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.sort_download_enter);
                
                #line default
                #line hidden
                
                #line 368 "..\..\MainWindow.xaml"
                this.sort_by_download_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.sort_download_leave);
                
                #line default
                #line hidden
                
                #line 368 "..\..\MainWindow.xaml"
                this.sort_by_download_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.sort_download_up);
                
                #line default
                #line hidden
                return;
            case 42:
                // sort_by_upload_label repeats case 38's sort_upload_* wiring on the caption.
                this.sort_by_upload_label = ((System.Windows.Controls.Label)(target));
                
                #line 370 "..\..\MainWindow.xaml"
                this.sort_by_upload_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.sort_upload_down);
                
                #line default
                #line hidden
                
                #line 370 "..\..\MainWindow.xaml"
                this.sort_by_upload_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.sort_upload_enter);
                
                #line default
                #line hidden
                
                #line 370 "..\..\MainWindow.xaml"
                this.sort_by_upload_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.sort_upload_leave);
                
                #line default
                #line hidden
                
                #line 370 "..\..\MainWindow.xaml"
                this.sort_by_upload_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.sort_upload_up);
                
                #line default
                #line hidden
                return;
            case 43:
                // on_off handles only MouseDown, with no hover or release handler. onoff_down
                // therefore runs at the moment of the press, for any mouse button, and no MouseUp
                // from this image reaches the class.
                this.on_off = ((System.Windows.Controls.Image)(target));
                
                #line 450 "..\..\MainWindow.xaml"
                this.on_off.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.onoff_down);
                
                #line default
                #line hidden
                return;
            case 44:
                // reset_btn and reset_btn_label in case 45 share the reset_down, reset_enter,
                // reset_leave and reset_up handlers.
                this.reset_btn = ((System.Windows.Controls.Image)(target));
                
                #line 455 "..\..\MainWindow.xaml"
                this.reset_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.reset_down);
                
                #line default
                #line hidden
                
                #line 455 "..\..\MainWindow.xaml"
                this.reset_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.reset_enter);
                
                #line default
                #line hidden
                
                #line 455 "..\..\MainWindow.xaml"
                this.reset_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.reset_leave);
                
                #line default
                #line hidden
                
                #line 455 "..\..\MainWindow.xaml"
                this.reset_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.reset_up);
                
                #line default
                #line hidden
                return;
            case 45:
                // The reset caption repeats case 44's four subscriptions, so the text is a second
                // hit area for the same reset actions.
                this.reset_btn_label = ((System.Windows.Controls.Label)(target));
                
                #line 458 "..\..\MainWindow.xaml"
                this.reset_btn_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.reset_down);
                
                #line default
                #line hidden
                
                #line 458 "..\..\MainWindow.xaml"
                this.reset_btn_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.reset_enter);
                
                #line default
                #line hidden
                
                #line 458 "..\..\MainWindow.xaml"
                this.reset_btn_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.reset_leave);
                
                #line default
                #line hidden
                
                #line 458 "..\..\MainWindow.xaml"
                this.reset_btn_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.reset_up);
                
                #line default
                #line hidden
                return;
            case 46:
                // monitor_controltab is kept as a field only.
                this.monitor_controltab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 47:
                // The monitor section uses four image-and-caption pairs: top5_tab2 with 48,
                // appusage_tab2 with 50, lanusage_tab2 with 52 and wifi_tab2 with 54. Each pair is
                // bound to one shared handler set.
                this.top5_tab2 = ((System.Windows.Controls.Image)(target));
                
                #line 513 "..\..\MainWindow.xaml"
                this.top5_tab2.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.top5_down);
                
                #line default
                #line hidden
                
                #line 513 "..\..\MainWindow.xaml"
                this.top5_tab2.MouseEnter += new System.Windows.Input.MouseEventHandler(this.top5_enter);
                
                #line default
                #line hidden
                
                #line 513 "..\..\MainWindow.xaml"
                this.top5_tab2.MouseLeave += new System.Windows.Input.MouseEventHandler(this.top5_leave);
                
                #line default
                #line hidden
                
                #line 513 "..\..\MainWindow.xaml"
                this.top5_tab2.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.top5_up);
                
                #line default
                #line hidden
                return;
            case 48:
                // top5_tab2_label reuses the top5_* handlers from case 47.
                this.top5_tab2_label = ((System.Windows.Controls.Label)(target));
                
                #line 515 "..\..\MainWindow.xaml"
                this.top5_tab2_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.top5_down);
                
                #line default
                #line hidden
                
                #line 515 "..\..\MainWindow.xaml"
                this.top5_tab2_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.top5_enter);
                
                #line default
                #line hidden
                
                #line 515 "..\..\MainWindow.xaml"
                this.top5_tab2_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.top5_leave);
                
                #line default
                #line hidden
                
                #line 515 "..\..\MainWindow.xaml"
                this.top5_tab2_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.top5_up);
                
                #line default
                #line hidden
                return;
            case 49:
                // appusage_tab2 gets the appusage_* handlers. These are distinct from
                // appusage_load, which is attached to the charts' Loaded events further down.
                this.appusage_tab2 = ((System.Windows.Controls.Image)(target));
                
                #line 519 "..\..\MainWindow.xaml"
                this.appusage_tab2.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.appusage_down);
                
                #line default
                #line hidden
                
                #line 519 "..\..\MainWindow.xaml"
                this.appusage_tab2.MouseEnter += new System.Windows.Input.MouseEventHandler(this.appusage_enter);
                
                #line default
                #line hidden
                
                #line 519 "..\..\MainWindow.xaml"
                this.appusage_tab2.MouseLeave += new System.Windows.Input.MouseEventHandler(this.appusage_leave);
                
                #line default
                #line hidden
                
                #line 519 "..\..\MainWindow.xaml"
                this.appusage_tab2.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.appusage_up);
                
                #line default
                #line hidden
                return;
            case 50:
                // appusage_tab2_label reuses the appusage_* handlers from case 49.
                this.appusage_tab2_label = ((System.Windows.Controls.Label)(target));
                
                #line 521 "..\..\MainWindow.xaml"
                this.appusage_tab2_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.appusage_down);
                
                #line default
                #line hidden
                
                #line 521 "..\..\MainWindow.xaml"
                this.appusage_tab2_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.appusage_enter);
                
                #line default
                #line hidden
                
                #line 521 "..\..\MainWindow.xaml"
                this.appusage_tab2_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.appusage_leave);
                
                #line default
                #line hidden
                
                #line 521 "..\..\MainWindow.xaml"
                this.appusage_tab2_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.appusage_up);
                
                #line default
                #line hidden
                return;
            case 51:
                // lanusage_tab2 is bound to the lanusage_* handlers, which are shared with its
                // caption in case 52.
                this.lanusage_tab2 = ((System.Windows.Controls.Image)(target));
                
                #line 525 "..\..\MainWindow.xaml"
                this.lanusage_tab2.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.lanusage_down);
                
                #line default
                #line hidden
                
                #line 525 "..\..\MainWindow.xaml"
                this.lanusage_tab2.MouseEnter += new System.Windows.Input.MouseEventHandler(this.lanusage_enter);
                
                #line default
                #line hidden
                
                #line 525 "..\..\MainWindow.xaml"
                this.lanusage_tab2.MouseLeave += new System.Windows.Input.MouseEventHandler(this.lanusage_leave);
                
                #line default
                #line hidden
                
                #line 525 "..\..\MainWindow.xaml"
                this.lanusage_tab2.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.lanusage_up);
                
                #line default
                #line hidden
                return;
            case 52:
                // lanusage_tab2_label repeats case 51's four subscriptions.
                this.lanusage_tab2_label = ((System.Windows.Controls.Label)(target));
                
                #line 527 "..\..\MainWindow.xaml"
                this.lanusage_tab2_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.lanusage_down);
                
                #line default
                #line hidden
                
                #line 527 "..\..\MainWindow.xaml"
                this.lanusage_tab2_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.lanusage_enter);
                
                #line default
                #line hidden
                
                #line 527 "..\..\MainWindow.xaml"
                this.lanusage_tab2_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.lanusage_leave);
                
                #line default
                #line hidden
                
                #line 527 "..\..\MainWindow.xaml"
                this.lanusage_tab2_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.lanusage_up);
                
                #line default
                #line hidden
                return;
            case 53:
                // wifi_tab2 is bound to the wifi_* handlers, which are shared with wifi_tab2_label
                // in case 54.
                this.wifi_tab2 = ((System.Windows.Controls.Image)(target));
                
                #line 531 "..\..\MainWindow.xaml"
                this.wifi_tab2.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.wifi_down);
                
                #line default
                #line hidden
                
                #line 531 "..\..\MainWindow.xaml"
                this.wifi_tab2.MouseEnter += new System.Windows.Input.MouseEventHandler(this.wifi_enter);
                
                #line default
                #line hidden
                
                #line 531 "..\..\MainWindow.xaml"
                this.wifi_tab2.MouseLeave += new System.Windows.Input.MouseEventHandler(this.wifi_leave);
                
                #line default
                #line hidden
                
                #line 531 "..\..\MainWindow.xaml"
                this.wifi_tab2.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.wifi_up);
                
                #line default
                #line hidden
                return;
            case 54:
                // wifi_tab2_label repeats case 53's wiring. It is the last of the four monitor
                // section pairs.
                this.wifi_tab2_label = ((System.Windows.Controls.Label)(target));
                
                #line 533 "..\..\MainWindow.xaml"
                this.wifi_tab2_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.wifi_down);
                
                #line default
                #line hidden
                
                #line 533 "..\..\MainWindow.xaml"
                this.wifi_tab2_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.wifi_enter);
                
                #line default
                #line hidden
                
                #line 533 "..\..\MainWindow.xaml"
                this.wifi_tab2_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.wifi_leave);
                
                #line default
                #line hidden
                
                #line 533 "..\..\MainWindow.xaml"
                this.wifi_tab2_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.wifi_up);
                
                #line default
                #line hidden
                return;
            case 55:
                // Cases 55 to 60 keep the monitor_panel TabControl, the top5 TabItem and its Grid,
                // two background images and the top5title label. None of them gets a handler here.
                this.monitor_panel = ((System.Windows.Controls.TabControl)(target));
                return;
            case 56:
                this.top5_tab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 57:
                this.top5_panel = ((System.Windows.Controls.Grid)(target));
                return;
            case 58:
                this.top5title_background = ((System.Windows.Controls.Image)(target));
                return;
            case 59:
                this.top5title = ((System.Windows.Controls.Label)(target));
                return;
            case 60:
                this.top5_chart_background = ((System.Windows.Controls.Image)(target));
                return;
            case 61:
                // _0p through _100p are eleven Labels at the consecutive ids 61 to 71. They are
                // stored only, so their content comes from the markup or from whatever code
                // assigns through these fields.
                this._0p = ((System.Windows.Controls.Label)(target));
                return;
            case 62:
                this._10p = ((System.Windows.Controls.Label)(target));
                return;
            case 63:
                this._20p = ((System.Windows.Controls.Label)(target));
                return;
            case 64:
                this._30p = ((System.Windows.Controls.Label)(target));
                return;
            case 65:
                this._40p = ((System.Windows.Controls.Label)(target));
                return;
            case 66:
                this._50p = ((System.Windows.Controls.Label)(target));
                return;
            case 67:
                this._60p = ((System.Windows.Controls.Label)(target));
                return;
            case 68:
                this._70p = ((System.Windows.Controls.Label)(target));
                return;
            case 69:
                this._80p = ((System.Windows.Controls.Label)(target));
                return;
            case 70:
                this._90p = ((System.Windows.Controls.Label)(target));
                return;
            case 71:
                this._100p = ((System.Windows.Controls.Label)(target));
                return;
            case 72:
                // Cases 72 to 74 store the appusage TabItem, its app_Monitor_list StackPanel and
                // the app_title label, all without events.
                this.appusage_tab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 73:
                this.app_Monitor_list = ((System.Windows.Controls.StackPanel)(target));
                return;
            case 74:
                this.app_title = ((System.Windows.Controls.Label)(target));
                return;
            case 75:
                // monitor_select_download pairs with monitor_select_download_label in case 77, and
                // monitor_select_upload pairs with its label in case 78. Each pair shares an
                // appusage_download_mouse_* or appusage_upload_mouse_* handler set.
                this.monitor_select_download = ((System.Windows.Controls.Image)(target));
                
                #line 634 "..\..\MainWindow.xaml"
                this.monitor_select_download.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.appusage_download_mouse_down);
                
                #line default
                #line hidden
                
                #line 634 "..\..\MainWindow.xaml"
                this.monitor_select_download.MouseEnter += new System.Windows.Input.MouseEventHandler(this.appusage_download_mouse_enter);
                
                #line default
                #line hidden
                
                #line 634 "..\..\MainWindow.xaml"
                this.monitor_select_download.MouseLeave += new System.Windows.Input.MouseEventHandler(this.appusage_download_mouse_leave);
                
                #line default
                #line hidden
                
                #line 634 "..\..\MainWindow.xaml"
                this.monitor_select_download.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.appusage_download_mouse_up);
                
                #line default
                #line hidden
                return;
            case 76:
                // monitor_select_upload gets the appusage_upload_mouse_* handlers, so the upload
                // choice has its own press and hover methods, separate from download.
                this.monitor_select_upload = ((System.Windows.Controls.Image)(target));
                
                #line 636 "..\..\MainWindow.xaml"
                this.monitor_select_upload.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.appusage_upload_mouse_down);
                
                #line default
                #line hidden
                
                #line 636 "..\..\MainWindow.xaml"
                this.monitor_select_upload.MouseEnter += new System.Windows.Input.MouseEventHandler(this.appusage_upload_mouse_enter);
                
                #line default
                #line hidden
                
                #line 636 "..\..\MainWindow.xaml"
                this.monitor_select_upload.MouseLeave += new System.Windows.Input.MouseEventHandler(this.appusage_upload_mouse_leave);
                
                #line default
                #line hidden
                
                #line 636 "..\..\MainWindow.xaml"
                this.monitor_select_upload.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.appusage_upload_mouse_up);
                
                #line default
                #line hidden
                return;
            case 77:
                // The download caption repeats case 75's four subscriptions.
                this.monitor_select_download_label = ((System.Windows.Controls.Label)(target));
                
                #line 635 "..\..\MainWindow.xaml"
                this.monitor_select_download_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.appusage_download_mouse_down);
                
                #line default
                #line hidden
                
                #line 635 "..\..\MainWindow.xaml"
                this.monitor_select_download_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.appusage_download_mouse_enter);
                
                #line default
                #line hidden
                
                #line 635 "..\..\MainWindow.xaml"
                this.monitor_select_download_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.appusage_download_mouse_leave);
                
                #line default
                #line hidden
                
                #line 635 "..\..\MainWindow.xaml"
                this.monitor_select_download_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.appusage_download_mouse_up);
                
                #line default
                #line hidden
                return;
            case 78:
                // The upload caption repeats case 76's four subscriptions.
                this.monitor_select_upload_label = ((System.Windows.Controls.Label)(target));
                
                #line 637 "..\..\MainWindow.xaml"
                this.monitor_select_upload_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.appusage_upload_mouse_down);
                
                #line default
                #line hidden
                
                #line 637 "..\..\MainWindow.xaml"
                this.monitor_select_upload_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.appusage_upload_mouse_enter);
                
                #line default
                #line hidden
                
                #line 637 "..\..\MainWindow.xaml"
                this.monitor_select_upload_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.appusage_upload_mouse_leave);
                
                #line default
                #line hidden
                
                #line 637 "..\..\MainWindow.xaml"
                this.monitor_select_upload_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.appusage_upload_mouse_up);
                
                #line default
                #line hidden
                return;
            case 79:
                // chartY is a Label stored without events.
                this.chartY = ((System.Windows.Controls.Label)(target));
                return;
            case 80:
                // The cast ties this field to the C1.WPF.C1Chart.C1Chart type from the
                // ComponentOne chart library. The markup element must be that chart type, or the
                // cast throws InvalidCastException.
                this.appusage_chart = ((C1.WPF.C1Chart.C1Chart)(target));
                
                #line 640 "..\..\MainWindow.xaml"
                // appusage_load is also attached to lanusage_chart in case 92 and wifi_chart in
                // case 98. It receives the specific chart as sender and has to tell the three
                // apart by that if it treats them differently.
                this.appusage_chart.Loaded += new System.Windows.RoutedEventHandler(this.appusage_load);
                
                #line default
                #line hidden
                return;
            case 81:
                // checkall_app has no caption label wired to the same methods, unlike the download
                // and upload selectors next to it. Only the image itself raises app_check_*.
                this.checkall_app = ((System.Windows.Controls.Image)(target));
                
                #line 642 "..\..\MainWindow.xaml"
                this.checkall_app.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.app_check_down);
                
                #line default
                #line hidden
                
                #line 642 "..\..\MainWindow.xaml"
                this.checkall_app.MouseEnter += new System.Windows.Input.MouseEventHandler(this.app_check_enter);
                
                #line default
                #line hidden
                
                #line 642 "..\..\MainWindow.xaml"
                this.checkall_app.MouseLeave += new System.Windows.Input.MouseEventHandler(this.app_check_leave);
                
                #line default
                #line hidden
                
                #line 642 "..\..\MainWindow.xaml"
                this.checkall_app.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.app_check_up);
                
                #line default
                #line hidden
                return;
            case 82:
                // Cases 82 to 85 keep the LAN usage TabItem, its Grid, the lan_Monitor_list
                // StackPanel and the lan_title label, with no handlers.
                this.lanusage_tab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 83:
                this.lanusage_grid = ((System.Windows.Controls.Grid)(target));
                return;
            case 84:
                this.lan_Monitor_list = ((System.Windows.Controls.StackPanel)(target));
                return;
            case 85:
                this.lan_title = ((System.Windows.Controls.Label)(target));
                return;
            case 86:
                // lanusage_download_btn pairs with its label in case 88, and lanusage_upload_btn
                // pairs with its label in case 89. The handlers are the lan_download_* and
                // lan_upload_* sets.
                this.lanusage_download_btn = ((System.Windows.Controls.Image)(target));
                
                #line 661 "..\..\MainWindow.xaml"
                this.lanusage_download_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.lan_download_down);
                
                #line default
                #line hidden
                
                #line 661 "..\..\MainWindow.xaml"
                this.lanusage_download_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.lan_download_enter);
                
                #line default
                #line hidden
                
                #line 661 "..\..\MainWindow.xaml"
                this.lanusage_download_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.lan_download_leave);
                
                #line default
                #line hidden
                
                #line 661 "..\..\MainWindow.xaml"
                this.lanusage_download_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.lan_download_up);
                
                #line default
                #line hidden
                return;
            case 87:
                // lanusage_upload_btn gets the lan_upload_* handlers, which are separate from the
                // appusage_upload_mouse_* set used on the app usage tab.
                this.lanusage_upload_btn = ((System.Windows.Controls.Image)(target));
                
                #line 663 "..\..\MainWindow.xaml"
                this.lanusage_upload_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.lan_upload_down);
                
                #line default
                #line hidden
                
                #line 663 "..\..\MainWindow.xaml"
                this.lanusage_upload_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.lan_upload_enter);
                
                #line default
                #line hidden
                
                #line 663 "..\..\MainWindow.xaml"
                this.lanusage_upload_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.lan_upload_leave);
                
                #line default
                #line hidden
                
                #line 663 "..\..\MainWindow.xaml"
                this.lanusage_upload_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.lan_upload_up);
                
                #line default
                #line hidden
                return;
            case 88:
                // lanusage_download_label repeats case 86's lan_download_* wiring.
                this.lanusage_download_label = ((System.Windows.Controls.Label)(target));
                
                #line 662 "..\..\MainWindow.xaml"
                this.lanusage_download_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.lan_download_down);
                
                #line default
                #line hidden
                
                #line 662 "..\..\MainWindow.xaml"
                this.lanusage_download_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.lan_download_enter);
                
                #line default
                #line hidden
                
                #line 662 "..\..\MainWindow.xaml"
                this.lanusage_download_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.lan_download_leave);
                
                #line default
                #line hidden
                
                #line 662 "..\..\MainWindow.xaml"
                this.lanusage_download_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.lan_download_up);
                
                #line default
                #line hidden
                return;
            case 89:
                // lanusage_upload_label repeats case 87's lan_upload_* wiring.
                this.lanusage_upload_label = ((System.Windows.Controls.Label)(target));
                
                #line 664 "..\..\MainWindow.xaml"
                this.lanusage_upload_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.lan_upload_down);
                
                #line default
                #line hidden
                
                #line 664 "..\..\MainWindow.xaml"
                this.lanusage_upload_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.lan_upload_enter);
                
                #line default
                #line hidden
                
                #line 664 "..\..\MainWindow.xaml"
                this.lanusage_upload_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.lan_upload_leave);
                
                #line default
                #line hidden
                
                #line 664 "..\..\MainWindow.xaml"
                this.lanusage_upload_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.lan_upload_up);
                
                #line default
                #line hidden
                return;
            case 90:
                // lanchartY is stored without events.
                this.lanchartY = ((System.Windows.Controls.Label)(target));
                return;
            case 91:
                // checkall_lan mirrors checkall_app with its own lan_check_* handlers. It also has
                // no label sharing them.
                this.checkall_lan = ((System.Windows.Controls.Image)(target));
                
                #line 668 "..\..\MainWindow.xaml"
                this.checkall_lan.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.lan_check_down);
                
                #line default
                #line hidden
                
                #line 668 "..\..\MainWindow.xaml"
                this.checkall_lan.MouseEnter += new System.Windows.Input.MouseEventHandler(this.lan_check_enter);
                
                #line default
                #line hidden
                
                #line 668 "..\..\MainWindow.xaml"
                this.checkall_lan.MouseLeave += new System.Windows.Input.MouseEventHandler(this.lan_check_leave);
                
                #line default
                #line hidden
                
                #line 668 "..\..\MainWindow.xaml"
                this.checkall_lan.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.lan_check_up);
                
                #line default
                #line hidden
                return;
            case 92:
                this.lanusage_chart = ((C1.WPF.C1Chart.C1Chart)(target));
                
                #line 670 "..\..\MainWindow.xaml"
                // The LAN chart reuses appusage_load. WPF can raise Loaded again whenever an
                // element is reconnected to the visual tree, for example when its tab content is
                // reattached, so this handler may run more than once for the same chart.
                this.lanusage_chart.Loaded += new System.Windows.RoutedEventHandler(this.appusage_load);
                
                #line default
                #line hidden
                return;
            case 93:
                // wifi_tab is kept as a field only.
                this.wifi_tab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 94:
                // wifi_24_btn and wifi_5_btn in case 95 are images with their own _24_* and _5_*
                // handler sets. Neither has a caption label wired to the same methods.
                this.wifi_24_btn = ((System.Windows.Controls.Image)(target));
                
                #line 686 "..\..\MainWindow.xaml"
                this.wifi_24_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this._24_down);
                
                #line default
                #line hidden
                
                #line 686 "..\..\MainWindow.xaml"
                this.wifi_24_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this._24_enter);
                
                #line default
                #line hidden
                
                #line 686 "..\..\MainWindow.xaml"
                this.wifi_24_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this._24_leave);
                
                #line default
                #line hidden
                
                #line 686 "..\..\MainWindow.xaml"
                this.wifi_24_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this._24_up);
                
                #line default
                #line hidden
                return;
            case 95:
                this.wifi_5_btn = ((System.Windows.Controls.Image)(target));
                
                #line 688 "..\..\MainWindow.xaml"
                // _5_down is attached to MouseDown, so any mouse button pressed over wifi_5_btn
                // calls it.
                this.wifi_5_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this._5_down);
                
                #line default
                #line hidden
                
                #line 688 "..\..\MainWindow.xaml"
                this.wifi_5_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this._5_enter);
                
                #line default
                #line hidden
                
                #line 688 "..\..\MainWindow.xaml"
                this.wifi_5_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this._5_leave);
                
                #line default
                #line hidden
                
                #line 688 "..\..\MainWindow.xaml"
                this.wifi_5_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this._5_up);
                
                #line default
                #line hidden
                return;
            case 96:
                // wifi_title and wifi_message in case 97 are Labels stored without events.
                this.wifi_title = ((System.Windows.Controls.Label)(target));
                return;
            case 97:
                this.wifi_message = ((System.Windows.Controls.Label)(target));
                return;
            case 98:
                this.wifi_chart = ((C1.WPF.C1Chart.C1Chart)(target));
                
                #line 692 "..\..\MainWindow.xaml"
                // wifi_chart is the third chart sharing appusage_load for its Loaded event.
                this.wifi_chart.Loaded += new System.Windows.RoutedEventHandler(this.appusage_load);
                
                #line default
                #line hidden
                return;
            case 99:
                // Cases 99 and 100 store the bandwidth TabItem and the ISP_Speed_title label only.
                this.bandwidth_controltab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 100:
                this.ISP_Speed_title = ((System.Windows.Controls.Label)(target));
                return;
            case 101:
                this.bandwidth_upload = ((System.Windows.Controls.TextBox)(target));
                
                #line 708 "..\..\MainWindow.xaml"
                // TextChanged is raised on every change to the box's text, including each
                // keystroke and any assignment to Text from code. bandwidth_upload_TextChanged
                // therefore runs many times while a value is typed, and also when code fills the
                // box.
                this.bandwidth_upload.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.bandwidth_upload_TextChanged);
                
                #line default
                #line hidden
                return;
            case 102:
                this.bandwidth_download = ((System.Windows.Controls.TextBox)(target));
                
                #line 709 "..\..\MainWindow.xaml"
                // bandwidth_download follows the same rule: its handler also sees every partial
                // value while typing, such as 1, then 10, then 100 for an input of 100.
                this.bandwidth_download.TextChanged += new System.Windows.Controls.TextChangedEventHandler(this.bandwidth_download_TextChanged);
                
                #line default
                #line hidden
                return;
            case 103:
                // bandwidth_test_btn pairs with bandwidth_test_label in case 105 through the
                // test_* handlers, and bandwidth_apply_btn pairs with its label in case 106
                // through apply_*.
                this.bandwidth_test_btn = ((System.Windows.Controls.Image)(target));
                
                #line 711 "..\..\MainWindow.xaml"
                this.bandwidth_test_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.test_down);
                
                #line default
                #line hidden
                
                #line 711 "..\..\MainWindow.xaml"
                this.bandwidth_test_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.test_enter);
                
                #line default
                #line hidden
                
                #line 711 "..\..\MainWindow.xaml"
                this.bandwidth_test_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.test_leave);
                
                #line default
                #line hidden
                
                #line 711 "..\..\MainWindow.xaml"
                this.bandwidth_test_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.test_up);
                
                #line default
                #line hidden
                return;
            case 104:
                // apply_down and apply_up are attached to MouseDown and MouseUp, so any mouse
                // button over the apply image reaches them.
                this.bandwidth_apply_btn = ((System.Windows.Controls.Image)(target));
                
                #line 713 "..\..\MainWindow.xaml"
                this.bandwidth_apply_btn.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.apply_down);
                
                #line default
                #line hidden
                
                #line 713 "..\..\MainWindow.xaml"
                this.bandwidth_apply_btn.MouseEnter += new System.Windows.Input.MouseEventHandler(this.apply_enter);
                
                #line default
                #line hidden
                
                #line 713 "..\..\MainWindow.xaml"
                this.bandwidth_apply_btn.MouseLeave += new System.Windows.Input.MouseEventHandler(this.apply_leave);
                
                #line default
                #line hidden
                
                #line 713 "..\..\MainWindow.xaml"
                this.bandwidth_apply_btn.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.apply_up);
                
                #line default
                #line hidden
                return;
            case 105:
                // bandwidth_test_label repeats case 103's test_* wiring.
                this.bandwidth_test_label = ((System.Windows.Controls.Label)(target));
                
                #line 719 "..\..\MainWindow.xaml"
                this.bandwidth_test_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.test_down);
                
                #line default
                #line hidden
                
                #line 719 "..\..\MainWindow.xaml"
                this.bandwidth_test_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.test_enter);
                
                #line default
                #line hidden
                
                #line 719 "..\..\MainWindow.xaml"
                this.bandwidth_test_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.test_leave);
                
                #line default
                #line hidden
                
                #line 719 "..\..\MainWindow.xaml"
                this.bandwidth_test_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.test_up);
                
                #line default
                #line hidden
                return;
            case 106:
                // bandwidth_apply_label repeats case 104's apply_* wiring.
                this.bandwidth_apply_label = ((System.Windows.Controls.Label)(target));
                
                #line 720 "..\..\MainWindow.xaml"
                this.bandwidth_apply_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.apply_down);
                
                #line default
                #line hidden
                
                #line 720 "..\..\MainWindow.xaml"
                this.bandwidth_apply_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.apply_enter);
                
                #line default
                #line hidden
                
                #line 720 "..\..\MainWindow.xaml"
                this.bandwidth_apply_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.apply_leave);
                
                #line default
                #line hidden
                
                #line 720 "..\..\MainWindow.xaml"
                this.bandwidth_apply_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.apply_up);
                
                #line default
                #line hidden
                return;
            case 107:
                // information_controltab is kept as a field only.
                this.information_controltab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 108:
                // network_info pairs with network_info_label in case 110, and gateway_info pairs
                // with gateway_info_label in case 111. Each pair shares one set of *_down, enter,
                // leave and up handlers.
                this.network_info = ((System.Windows.Controls.Image)(target));
                
                #line 741 "..\..\MainWindow.xaml"
                this.network_info.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.network_info_down);
                
                #line default
                #line hidden
                
                #line 741 "..\..\MainWindow.xaml"
                this.network_info.MouseEnter += new System.Windows.Input.MouseEventHandler(this.network_info_enter);
                
                #line default
                #line hidden
                
                #line 741 "..\..\MainWindow.xaml"
                this.network_info.MouseLeave += new System.Windows.Input.MouseEventHandler(this.network_info_leave);
                
                #line default
                #line hidden
                
                #line 741 "..\..\MainWindow.xaml"
                this.network_info.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.network_info_up);
                
                #line default
                #line hidden
                return;
            case 109:
                // gateway_info gets the gateway_info_* handlers, which are kept separate from the
                // network_info_* set.
                this.gateway_info = ((System.Windows.Controls.Image)(target));
                
                #line 744 "..\..\MainWindow.xaml"
                this.gateway_info.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.gateway_info_down);
                
                #line default
                #line hidden
                
                #line 744 "..\..\MainWindow.xaml"
                this.gateway_info.MouseEnter += new System.Windows.Input.MouseEventHandler(this.gateway_info_enter);
                
                #line default
                #line hidden
                
                #line 744 "..\..\MainWindow.xaml"
                this.gateway_info.MouseLeave += new System.Windows.Input.MouseEventHandler(this.gateway_info_leave);
                
                #line default
                #line hidden
                
                #line 744 "..\..\MainWindow.xaml"
                this.gateway_info.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.gateway_info_up);
                
                #line default
                #line hidden
                return;
            case 110:
                // network_info_label repeats case 108's four subscriptions.
                this.network_info_label = ((System.Windows.Controls.Label)(target));
                
                #line 743 "..\..\MainWindow.xaml"
                this.network_info_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.network_info_down);
                
                #line default
                #line hidden
                
                #line 743 "..\..\MainWindow.xaml"
                this.network_info_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.network_info_enter);
                
                #line default
                #line hidden
                
                #line 743 "..\..\MainWindow.xaml"
                this.network_info_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.network_info_leave);
                
                #line default
                #line hidden
                
                #line 743 "..\..\MainWindow.xaml"
                this.network_info_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.network_info_up);
                
                #line default
                #line hidden
                return;
            case 111:
                // gateway_info_label repeats case 109's four subscriptions.
                this.gateway_info_label = ((System.Windows.Controls.Label)(target));
                
                #line 745 "..\..\MainWindow.xaml"
                this.gateway_info_label.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.gateway_info_down);
                
                #line default
                #line hidden
                
                #line 745 "..\..\MainWindow.xaml"
                this.gateway_info_label.MouseEnter += new System.Windows.Input.MouseEventHandler(this.gateway_info_enter);
                
                #line default
                #line hidden
                
                #line 745 "..\..\MainWindow.xaml"
                this.gateway_info_label.MouseLeave += new System.Windows.Input.MouseEventHandler(this.gateway_info_leave);
                
                #line default
                #line hidden
                
                #line 745 "..\..\MainWindow.xaml"
                this.gateway_info_label.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.gateway_info_up);
                
                #line default
                #line hidden
                return;
            case 112:
                // Cases 112 to 116 store the information TabControl, its info and gateway TabItems
                // and the StackPanel for each. None is wired to events here.
                this.information_tabcontrol = ((System.Windows.Controls.TabControl)(target));
                return;
            case 113:
                this.info_tab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 114:
                this.information_panel = ((System.Windows.Controls.StackPanel)(target));
                return;
            case 115:
                this.gateway_tab = ((System.Windows.Controls.TabItem)(target));
                return;
            case 116:
                this.gateway_panel = ((System.Windows.Controls.StackPanel)(target));
                return;
            case 117:
                // onoff_mask is an Image with no handlers, reached only through this field.
                this.onoff_mask = ((System.Windows.Controls.Image)(target));
                return;
            case 118:
                // ver and DBver in case 119 are Labels stored without events. Case 119 is the
                // highest id this switch accepts.
                this.ver = ((System.Windows.Controls.Label)(target));
                return;
            case 119:
                this.DBver = ((System.Windows.Controls.Label)(target));
                return;
            }
            // This assignment is reached only when connectionId matches none of the cases, because
            // every case returns first. A call with any id from 1 to 119 leaves _contentLoaded
            // unchanged.
            this._contentLoaded = true;
        }
    }
}
