/*
 * Declares overloads that pass an action or function, with up to two arguments, to an executor and
 * hand back any result.
 */
using System;

namespace PeldeRel.Migration.MigrationService.Interfaces.Workflow
{
    public interface IExecutionWorkItem
    {
        void Execute(Action action);
        void Execute<T>(Action<T> action, T parameter);
        void Execute<T1, T2>(Action<T1, T2> action, T1 parameter1, T2 parameter2);
        T Execute<T>(Func<T> func);
        TResult Execute<T1, TResult>(Func<T1, TResult> func, T1 parameter);
    }
}
