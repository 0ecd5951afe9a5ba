/*
 * Base for all steps. Each instance gets a new Guid at construction, and event listeners use it to
 * tell steps apart.
 */
using System;
using IPDirectorStationCleaner.Logging;

namespace IPDirectorStationCleaner.RemoverStep
{
    public abstract class RemoverStep : IRemoverStep
    {
        public abstract string Description { get; }

        public Guid Guid { get; private set; }

        protected RemoverStep()
        {
            Guid = Guid.NewGuid();
        }

        public abstract StepState Execute();
    }
}
