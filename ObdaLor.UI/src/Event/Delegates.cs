/*
 * Parameterless event signatures that the main container view raises when keyboard focus enters it
 * and when its close command runs.
 */
namespace ObdaLor.UI.Event
{
    public delegate void ObdaLorHasFocusEventHandler();
    public delegate void AddinWindowCloseEventHandler();
}
