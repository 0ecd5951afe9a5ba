/*
 * Holds one step's fixed Guid and description plus its changing state and message, which start as
 * Waiting and an empty string. Setting State or Message raises PropertyChanged with that
 * property's name so bound views refresh.
 */
using System;
using System.ComponentModel;
using IPDirectorStationCleaner.RemoverStep;

namespace IPDirectorStationCleaner.GUI
{
    /// <summary>
    ///     One row of the main window: a step and its state
    /// </summary>
    public class StepViewModel : INotifyPropertyChanged
    {
        private readonly Guid m_Guid;
        private readonly string m_Description;
        private ExecutionState m_State;
        private string m_Message;

        public StepViewModel(Guid guid, string description)
        {
            m_Guid = guid;
            m_Description = description;
            m_State = ExecutionState.Waiting;
            m_Message = string.Empty;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Guid Guid
        {
            get { return m_Guid; }
        }

        public string Description
        {
            get { return m_Description; }
        }

        public ExecutionState State
        {
            get { return m_State; }
            set
            {
                // The event is raised even when the new value equals the old one.
                m_State = value;
                // The string must match the property's name, or bindings to State will not update.
                OnPropertyChanged("State");
            }
        }

        public string Message
        {
            get { return m_Message; }
            set
            {
                m_Message = value;
                OnPropertyChanged("Message");
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
