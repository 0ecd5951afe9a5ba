/*
 * Contract for one removal step, identified by a Guid, whose Execute returns a StepState.
 */
using System;

namespace IPDirectorStationCleaner.RemoverStep
{
    public interface IRemoverStep
    {
        Guid Guid { get; }

        string Description { get; }

        StepState Execute();
    }
}
