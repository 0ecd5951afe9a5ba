/*
 * ICommand that forwards CanExecute and Execute to the two delegates passed to its constructor,
 * and ignores the command parameter on both calls.
 */
using System;
using System.Windows.Input;

namespace IPDirectorStationCleaner.GUI.Commands
{
    public class ActionCommand : ICommand
    {
        private readonly Func<bool> m_CanExecuteFunc;
        private readonly Action m_ExecuteAction;

        /// <summary>
        /// Both delegates are stored as given, so a null delegate fails only later, when CanExecute
        /// or Execute invokes it.
        /// </summary>
        public ActionCommand(Func<bool> canExecuteFunc, Action executeAction)
        {
            m_CanExecuteFunc = canExecuteFunc;
            m_ExecuteAction = executeAction;
        }

        #region Implementation of ICommand

        public bool CanExecute(object parameter)
        {
            return m_CanExecuteFunc.Invoke();
        }

        public void Execute(object parameter)
        {
            m_ExecuteAction.Invoke();
        }

        public event EventHandler CanExecuteChanged;

        #endregion
    }
}
