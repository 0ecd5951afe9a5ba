/*
 * Shows one row per configured step and, when its command fires, calls MainRemover.RemoveAll on a
 * background task. Init must be called first: it fills Steps from StepRepository and subscribes to
 * the remover's state-change event, which then updates the matching row by Guid. A volatile flag
 * makes CanExecute return false while a run is in progress.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using IPDirectorStationCleaner.GUI.Commands;

namespace IPDirectorStationCleaner.GUI
{
    /// <summary>
    ///     View model of the main window: the steps and the command that runs them all
    /// </summary>
    public class MainWindowViewModel
    {
        private readonly StepRepository m_StepRepository;
        private readonly MainRemover m_MainRemover;
        private readonly ObservableCollection<StepViewModel> m_Steps = new ObservableCollection<StepViewModel>();
        private readonly ActionCommand m_RemoveAllCommand;
        /// <summary>
        /// Written from the background task and read by CanExecute on the caller's thread, hence
        /// volatile.
        /// </summary>
        private volatile bool m_IsRunning;

        public MainWindowViewModel(StepRepository stepRepository, MainRemover mainRemover)
        {
            m_StepRepository = stepRepository;
            m_MainRemover = mainRemover;
            m_RemoveAllCommand = new ActionCommand(() => !m_IsRunning, RemoveAll);
        }

        public ObservableCollection<StepViewModel> Steps
        {
            get { return m_Steps; }
        }

        public ICommand RemoveAllCommand
        {
            get { return m_RemoveAllCommand; }
        }

        public void Init()
        {
            foreach (var step in m_StepRepository.GetStepsFromConfig())
            {
                m_Steps.Add(new StepViewModel(step.Guid, step.Description));
            }
            // Rows are added before subscribing, so events raised during a run already find their
            // rows.
            m_MainRemover.eStepExecutionStateChanged += OnStepExecutionStateChanged;
        }

        private void RemoveAll()
        {
            // Set before the task starts, so CanExecute is already false when the command's
            // Execute returns.
            m_IsRunning = true;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    m_MainRemover.RemoveAll();
                }
                finally
                {
                    // In finally so that an exception from RemoveAll still lets the command run
                    // again.
                    m_IsRunning = false;
                }
            });
        }

        private void OnStepExecutionStateChanged(StepExecutionStatusChangedEventArgs args)
        {
            // Events whose Guid has no row are ignored; setting State and Message raises
            // PropertyChanged for the bound view.
            var row = m_Steps.FirstOrDefault(step => step.Guid == args.StepGuid);
            if (row != null)
            {
                row.State = args.StepState.ExecutionState;
                row.Message = args.StepState.Message;
            }
        }
    }
}
