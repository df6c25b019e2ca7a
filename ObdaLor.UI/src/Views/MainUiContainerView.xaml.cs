/*
 * Hosts the add-in's main view model, which is built around a connect page view, and forwards
 * keyboard input from the host application into WPF controls. evt_KeyPressed ignores key events
 * for other windows. Escape returns to the main page unless the data match view is current. Ctrl
 * shortcuts, arrows, Home, End and Tab are turned into application commands, re-raised key events
 * or focus moves on the focused element. On load, the window handle is handed to the add-in
 * controller, and the view raises events when it gains keyboard focus and when its bound close
 * command runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using ObdaLor.Common.Utils;
using ObdaLor.Core.Interfaces;
using ObdaLor.UI.Event;
using ObdaLor.UI.ViewModels;

namespace ObdaLor.UI.Views
{
    public partial class MainUiContainerView
    {
        private readonly IAddInController _addInController;
        public event ObdaLorHasFocusEventHandler ObdaLorHasFocusEvent;
        public event AddinWindowCloseEventHandler WindowCloseEvent;
        public MainUiContainerViewModel MainUiContainerViewModel { get; set; }

        /// <summary>
        /// Compared with the window id carried by incoming key events; an event naming a different
        /// window is ignored.
        /// </summary>
        public int WindowId { get; set; }
    

        public MainUiContainerView(ConnectPageView connectView, IAddInController addInController)
        {
            InitializeComponent();
            _addInController = addInController;
            MainUiContainerViewModel = new MainUiContainerViewModel(connectView, _addInController);
            DataContext = MainUiContainerViewModel;
        }

        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnPreviewGotKeyboardFocus(e);
            // Raised before the focused child handles the focus change, on every preview focus
            // change into this view; handlers receive no arguments.
            if (ObdaLorHasFocusEvent != null) ObdaLorHasFocusEvent();
        }

        public void evt_KeyPressed(object sender, MapInfo.Types.KeyBoardEventArgs e)
        {
            // An event that carries no window is still processed; only an event for another window
            // id returns early.
            if ((null != e.Window) && (e.Window.WindowId != WindowId))
            {
                return;
            }
            if (e.Key == Key.Escape)
            {
                // While DataMatchView is shown, Escape does not return to the main page and
                // continues into the redirection below; otherwise it is handled here.
                if (!(MainUiContainerViewModel?.CurrentControl is DataMatchView))
                {
                    MainUiContainerViewModel?.ReturnToMainPage();
                    e.Handled = true;
                    return;
                }
            }

            //The keys do not reach the controls of this view directly, so the key event
            //is redirected to the control which has the focus at the moment.
            var focusedElement = Keyboard.FocusedElement;
            // Handled is set up front, so every branch that returns reports the key as consumed.
            // Only the final else, for keys with no mapping, clears it. Arrow keys on tree or list
            // items, and Tab in a TextBox with Once navigation, fall through with Handled still
            // true.
            if (focusedElement != null)
            {
                e.Handled = true;

                //handling apllication keys like Ctrl+MyShortcut
                if (e.Key == Key.X)
                {
                    // Either Ctrl key counts. The command targets the focused element, so that
                    // element's own command bindings carry it out. A letter pressed without Ctrl
                    // falls through to the unmapped case.
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        ApplicationCommands.Cut.Execute(null, focusedElement);
                        return;
                    }
                }
                if (e.Key == Key.C)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        ApplicationCommands.Copy.Execute(null, focusedElement);
                        return;
                    }
                }
                if (e.Key == Key.V)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        ApplicationCommands.Paste.Execute(null, focusedElement);
                        return;
                    }
                }
                // Undo is mapped to Ctrl+U here and Redo to Ctrl+R, not to Z and Y.
                if (e.Key == Key.U)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        ApplicationCommands.Undo.Execute(null, focusedElement);
                        return;
                    }
                }
                if (e.Key == Key.R)
                {
                    if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
                    {
                        ApplicationCommands.Redo.Execute(null, focusedElement);
                        return;
                    }
                }
                if (e.Key == Key.Left || e.Key == Key.Right || e.Key == Key.End || e.Key == Key.Home)
                {
                    //in case the focused element was a TreeViewItem, dont reempty it, cause it will return to try arrows keys and bug.
                    if (!(focusedElement is TreeViewItem) && !(focusedElement is ListViewItem))
                    {
                        // The key is re-raised as KeyDown on the focused element itself, using the
                        // primary keyboard device and a zero timestamp. Tree and list items are
                        // skipped, and the key stays marked handled.
                        focusedElement.RaiseEvent(
                            new KeyEventArgs(Keyboard.PrimaryDevice, PresentationSource.FromVisual(focusedElement as Visual), 0, e.Key) {RoutedEvent = Keyboard.KeyDownEvent});
                        return;
                    }
                }
                else if (e.Key == Key.Up || e.Key == Key.Down)
                {
                    //in case the focused element was a TreeViewItem, dont reempty it, cause it will return to try arrows keys and bug.
                    if (!(focusedElement is TreeViewItem) && !(focusedElement is ListViewItem))
                    {
                        // Up and Down reach a TextBox as PreviewKeyDown and any other element as
                        // KeyDown.
                        focusedElement.RaiseEvent(
                            new KeyEventArgs(Keyboard.PrimaryDevice, PresentationSource.FromVisual(focusedElement as Visual), 0, e.Key) { RoutedEvent = focusedElement is TextBox ? Keyboard.PreviewKeyDownEvent : Keyboard.KeyDownEvent});
                        return;
                    }
                }
                else if (e.Key == Key.Tab)
                {
                    // Only Left Shift selects backward traversal, so Right Shift with Tab still
                    // moves forward.
                    TraversalRequest request = new TraversalRequest(Keyboard.IsKeyDown(Key.LeftShift) ? FocusNavigationDirection.Previous : FocusNavigationDirection.Next);

                    UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;
                    if (keyboardFocus != null)
                    {
                        //In case we dont already treat this in a TextBox
                        bool doTreatmentInTextBox = false;
                        if (keyboardFocus is TextBox)
                        {
                            // A TextBox whose tab navigation mode is Once is left alone: no focus
                            // move is made and the key remains handled.
                            doTreatmentInTextBox = (KeyboardNavigation.GetTabNavigation(keyboardFocus) == KeyboardNavigationMode.Once);
                        }
                        if (!doTreatmentInTextBox)
                        {
                            keyboardFocus.MoveFocus(request);
                            return;
                        }
                    }
                }
                else
                {
                    // Keys with no mapping are given back to the host as unhandled.
                    e.Handled = false;
                }
            }
            else
            {
                if (e.Key == Key.Tab)
                {
                    // With nothing focused, Tab moves focus to the first focusable element of this
                    // view. The key counts as handled only if that move gave some element focus.
                    MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                    if (Keyboard.FocusedElement != null)
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        private void MainUiContainerView_OnLoaded(object sender, RoutedEventArgs e)
        {
            var hwndSource = (HwndSource)PresentationSource.FromVisual(this) ;
            // The presentation source is null when the view is not connected to a window, and in
            // that case no handle is passed on.
            if (hwndSource != null)
            {
                _addInController.MainUiContainerHandle = hwndSource.Handle;
            }
        }

        private void CommandBinding_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The bound command is always allowed to run.
            e.CanExecute = true;
        }

        private void CommandBinding_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Closing is left to the subscriber; with no subscriber, the command does nothing.
            if (WindowCloseEvent != null)
                WindowCloseEvent();
        }

        private void Help_OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            PluginUtilities.LaunchHelp();
        }
    }
}
