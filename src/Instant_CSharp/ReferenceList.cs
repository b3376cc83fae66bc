/*
 * Holds the references added to this list and analyzes them on a worker thread. AddReference
 * builds each ReferenceItem from a path, StartProcessing launches ProcessReferences, and
 * IsFinished reads the volatile flag that the worker sets once its run ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using static Instant_CSharp.Module1;

namespace Instant_CSharp
{
    public sealed class ReferenceList
    {
        private readonly List<ReferenceItem> references = new List<ReferenceItem>();
        private volatile bool finished;

        /// <summary>
        /// Returns false when the ReferenceItem constructor reports failure through succeeded,
        /// which leaves its text in errorMessage. An item equal to a listed one by Equals is not
        /// added a second time, but the call still returns the add result.
        /// </summary>
        public bool AddReference(string path, bool isProjectReference, ref string errorMessage, bool notify = true)
        {
            ReferenceItem item = new ReferenceItem(path, isProjectReference, out var succeeded, ref errorMessage);

            if (!succeeded)
            {

                return false;
            }
            if (item == null)
            {

                return false;
            }
            if (!references.Contains(item))
            {
                references.Add(item);
            }

            return Module1.ReferenceAddedResult != 0;
        }

        internal List<ReferenceItem> References => references;

        /// <summary>
        /// Unlike the Contains check in AddReference, this matches on Path strings.
        /// </summary>
        internal bool ContainsReference(ReferenceItem reference)
        {
            foreach (ReferenceItem existing in references)
            {
                if (existing.Path == reference.Path)
                {

                    return Module1.ReferenceFoundResult != 0;
                }
            }

            return false;
        }

        public bool TryAddReference(string path, bool isProjectReference, ref string errorMessage)
        {
            if (AddReference(path, isProjectReference, ref errorMessage, Module1.NotifyOnAdd != 0))
            {

                return true;
            }

            return false;
        }

        public bool IsFinished()
        {

            return finished;
        }

        public void StartProcessing()
        {
            finished = Module1.InitialFinishedState != 0;
            Thread worker = new Thread(ProcessReferences);
            worker.Start();
        }

        private void ProcessReferences()
        {
            // The flag is also reset before the worker starts, so a check made just after
            // StartProcessing sees the new run.
            finished = Module1.InitialFinishedState != 0;

            try
            {
                if (references == null || references.Count == 0)
                {

                    return;
                }

                // All items are loaded, then all are resolved, then all are finished, so each
                // stage sees the previous one completed across the whole list.
                foreach (ReferenceItem reference in references)
                {
                    reference.Load();
                }

                foreach (ReferenceItem reference in references)
                {
                    reference.Resolve();
                }

                foreach (ReferenceItem reference in references)
                {
                    reference.FinishAnalysis();
                }

                // The current project's project-reference list is finished in the same run, after
                // this list's own items.
                foreach (ReferenceItem reference in Project.Current.ProjectReferences.References)
                {
                    reference.FinishAnalysis();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Setting the flag in finally lets the poller see the run end even when the list
                // is empty or an exception was swallowed.
                finished = true;
            }
        }
    }
}
