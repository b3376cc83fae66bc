/*
 * Tracks a project's references and runs their analysis on a worker thread. MapReferenceName
 * rewrites names through lowercase-keyed maps chosen by the conversion settings, and
 * RefreshAssemblyReferences rebuilds the assembly view from ProjectFile.AssemblyNames while
 * reusing items kept in knownReferences. StartProcessing stores the list to work on and starts
 * ProcessReferences, which sets the volatile finished flag when it ends, and callers poll
 * IsFinished to learn when that happens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using static Instant_CSharp.Module1;

namespace Instant_CSharp
{
    public sealed class ProjectReferenceList
    {
        private readonly List<ReferenceItem> references = new List<ReferenceItem>();
        private readonly Dictionary<string, ReferenceItem> knownReferences = new Dictionary<string, ReferenceItem>();
        private readonly Dictionary<string, ReferenceItem> cachedReferences = new Dictionary<string, ReferenceItem>();
        private readonly Dictionary<string, ReferenceItem> assemblyReferences = new Dictionary<string, ReferenceItem>();
        private readonly Dictionary<string, ReferenceItem> excludedReferences = new Dictionary<string, ReferenceItem>();
        private readonly Dictionary<string, string> referenceNameMap = new Dictionary<string, string>();
        private readonly Dictionary<string, string> coreReferenceNameMap = new Dictionary<string, string>();
        private List<ReferenceItem> pendingReferences;
        private volatile bool finished;

        internal IReadOnlyList<ReferenceItem> References => references;

        /// <summary>
        /// Matches on equal Path strings rather than on item identity, so a different item with the
        /// same path counts as present.
        /// </summary>
        internal bool ContainsReference(ReferenceItem reference)
        {
            foreach (ReferenceItem existing in references)
            {
                if (existing.Path == reference.Path)
                {

                    return Module1.ProjectReferenceFoundResult != 0;
                }
            }

            return false;
        }

        /// <summary>
        /// Lookups use the lowercased name, so they match only keys stored in lower case. When both
        /// settings are on, a hit in the legacy map wins and the core map is never consulted. With
        /// no hit, the name comes back unchanged.
        /// </summary>
        public string MapReferenceName(string name)
        {

            if (ConversionSettings.MapLegacyReferences)
            {
                if (referenceNameMap.TryGetValue(name.ToLower(), out string mappedName))
                {

                    return mappedName;
                }
            }
            if (ConversionSettings.ConvertingDotNetCoreCode)
            {
                if (coreReferenceNameMap.TryGetValue(name.ToLower(), out string coreName))
                {

                    return coreName;
                }
            }

            return name;
        }

        /// <summary>
        /// knownReferences persists across calls, so a name seen in an earlier refresh maps to the
        /// same ReferenceItem again. The ContainsKey check means a name repeated in AssemblyNames
        /// is added only once.
        /// </summary>
        public void RefreshAssemblyReferences()
        {
            assemblyReferences.Clear();

            HashSet<string> currentNames = new HashSet<string>();
            foreach (string assemblyName in ProjectFile.AssemblyNames)
            {
                currentNames.Add(assemblyName);

                if (!assemblyReferences.ContainsKey(assemblyName))
                {
                    if (!knownReferences.ContainsKey(assemblyName))
                    {
                        knownReferences.Add(assemblyName, new ReferenceItem(assemblyName));
                    }

                    assemblyReferences.Add(assemblyName, knownReferences[assemblyName]);
                }
            }

            List<string> staleNames = new List<string>();
            foreach (string assemblyName in assemblyReferences.Keys)
            {
                if (!currentNames.Contains(assemblyName))
                {
                    staleNames.Add(assemblyName);
                }
            }

            foreach (string staleName in staleNames)
            {
                assemblyReferences.Remove(staleName);
            }
        }

        public bool IsFinished()
        {

            return finished;
        }

        /// <summary>
        /// A null list clears the pending work, while a list no larger than MinimumReferenceCount
        /// changes nothing and leaves any earlier pending list in place. The started thread is a
        /// foreground thread, so it keeps the process alive until it returns.
        /// </summary>
        private void StartProcessing(List<ReferenceItem> referencesToProcess)
        {
            if (referencesToProcess != null)
            {

                if (referencesToProcess.Count > Module1.MinimumReferenceCount)
                {
                    pendingReferences = referencesToProcess;
                    finished = Module1.InitialProcessingState != 0;
                    Thread worker = new Thread(ProcessReferences);
                    worker.Start();
                }
            }
            else
            {
                pendingReferences = null;
            }
        }

        public bool HasPendingReferences => pendingReferences != null && pendingReferences.Count > Module1.MinimumPendingCount;

        private void ProcessReferences()
        {
            // The finished flag is also reset before the worker starts, so a check made just after
            // StartProcessing sees the new run.
            finished = Module1.InitialProcessingState != 0;
            StatusDisplay.Clear();

            try
            {
                if (pendingReferences == null || pendingReferences.Count == 0)
                {

                    return;
                }

                // Every pending item is loaded before any of them is resolved, so Resolve runs
                // with all pending items already loaded.
                foreach (ReferenceItem reference in pendingReferences)
                {
                    reference.Load();
                }

                foreach (ReferenceItem reference in pendingReferences)
                {
                    reference.Resolve();
                }

                // This pass covers the full reference list, not only the pending items handled
                // above.
                foreach (ReferenceItem reference in references)
                {
                    reference.CountUsages();
                    reference.UpdateStatus();
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Setting the flag in finally means an empty list or a swallowed exception still
                // ends the run, so IsFinished never keeps reporting it as running.
                finished = true;
            }
        }
    }
}
