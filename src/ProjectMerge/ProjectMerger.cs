/*
 * Merges a "self" project with an "other" project. It holds the current ProjectMergeData and
 * validates it lazily. It also runs a tree of precondition checks, and it starts either the
 * configurator executable or a cached DVDevApp instance to do the merge. Validation state is
 * shared through _dataModified and _isValid. Any PropertyChanged on Data marks that state stale,
 * and IsValid re-runs validation on demand before ThrowNotValid, GetDVDevApp and
 * CheckPreconditions use it. CheckPreconditions folds the worst type of its result tree up to the
 * root before returning it. Dispose releases the cached DVDevApp instances and writes the recent
 * merge history back to application settings, so each merger must be disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

using Vector.DaVinci.Interface;
using Vector.DaVinci.ProjectAssistant;
using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.LinqHelper;
using Vector.DaVinci.ProjectMerge.Properties;

namespace Vector.DaVinci.ProjectMerge
{
    internal class ProjectMerger : IDisposable
    {
        /// <summary>
        /// File names looked up in the directory of the self project's Developer.Path; GetDVDevApp
        /// returns null unless both exist there.
        /// </summary>
        private const string DeveloperAPI = "DVDevApp.dll";
        private const string DeveloperExecutable = "DaVinciDEV.exe";
        private ProjectMergeData _data;
        /// <summary>
        /// Starts true so that the first IsValid call runs validation; Data_PropertyChanged and the
        /// Data setter set it again.
        /// </summary>
        private bool _dataModified = true;
        /// <summary>
        /// Cache of DVDevApp instances keyed by the combined API path, so each library is
        /// initialised once; every entry is disposed in Dispose.
        /// </summary>
        private Dictionary<string, DVDevApp> _dvDevApps = new Dictionary<string, DVDevApp>();
        private bool _isValid;
        /// <summary>
        /// Stays null until RecentMergedProjects is first read, which loads it from settings.
        /// </summary>
        private List<ProjectMergeData> _recentMergedProjects;

        public ProjectMerger()
        {
            this.Data = new ProjectMergeData();
        }

        public ProjectMergeData Data
        {
            get { return _data; }
            // The old instance is unsubscribed so that its later changes no longer mark this
            // merger as modified; the new instance itself is validated afresh.
            set
            {
                if (!ReferenceEquals(_data, value))
                {
                    if (_data != null)
                    {
                        _data.PropertyChanged -= Data_PropertyChanged;
                    }
                    _data = value;
                    _dataModified = true;
                    if (_data != null)
                    {
                        _data.PropertyChanged += Data_PropertyChanged;
                    }
                }
            }
        }

        public IEnumerable<ProjectMergeValidationResult> ValidationResults { get; private set; }

        public PreconditionCheckResult PreconditionCheckResult { get; private set; }

        private List<ProjectMergeData> RecentMergedProjects
        {
            get
            {
                // Settings hold one serialized entry per line; RemoveEmptyEntries skips blank
                // lines, including the trailing newline that Dispose's AppendLine leaves.
                if (_recentMergedProjects == null)
                {
                    _recentMergedProjects = new List<ProjectMergeData>();
                    string[] projects = Settings.Default.RecentMergedProjects.Split(new[] { Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries);
                    foreach (string project in projects)
                    {
                        _recentMergedProjects.Add(Persistency.Deserialize(project));
                    }
                }
                return _recentMergedProjects;
            }
        }

        internal IEnumerable<ProjectMergeValidationResult> ExecuteValidation()
        {
            // Any Error or Fatal result makes the data invalid; lower levels are kept in
            // ValidationResults but do not block a merge. An empty result set counts as valid.
            ValidationResults = ProjectMergeDataValidator.Validate(this.Data);
            _isValid = true;
            // Cleared here, so later IsValid calls reuse _isValid until Data or one of its
            // properties changes.
            _dataModified = false;
            foreach (ProjectMergeValidationResult validationResult in ValidationResults)
            {
                if (validationResult.Level == Wizard.ValidationLevel.Error
                    || validationResult.Level == Wizard.ValidationLevel.Fatal)
                {
                    _isValid = false;
                }
            }
            return ValidationResults;
        }

        internal void ThrowNotValid()
        {
            if (!IsValid())
            {
                throw new ApplicationException("Invalid configuration. Ensure that the project merge settings are valid.");
            }
        }

        internal void MergeEcuConfiguration()
        {
            // Checked before the version test, which reads Data.SelfData.CFG.Path.
            ThrowNotValid();
            if (!SupportsMergeECUConfiguration())
            {
                throw new ApplicationException(
                    string.Format("Configurator does not support project merge." + "{0}Configurator: {1}", Environment.NewLine, this.Data.SelfData.CFG));
            }
            // The configurator is started without waiting for it to finish; disposing the Process
            // object only releases its handle.
            using (Process process = new Process() { StartInfo = new ProcessStartInfo(this.Data.SelfData.CFG.Path, string.Format("-f \"{0}\" -mergeWith \"{1}\"", this.Data.Self, this.Data.Other)) })
            {
                process.Start();
            }
        }

        internal void MergeSoftwareDesign(bool wait)
        {
            ThrowNotValid();
            // When no API can be obtained (invalid data, or executable or library missing), the
            // method returns without doing anything.
            DVDevApp dvDevApp = GetDVDevApp();
            if (dvDevApp != null)
            {
                // The instance is shared through the cache, so Wait is put back to true afterwards
                // and later callers get the waiting behaviour by default.
                dvDevApp.Wait = wait;
                dvDevApp.ProjectMerge(this.Data.Self, this.Data.Other);
                dvDevApp.Wait = true;
            }
        }

        internal void EditEcuConfiguration()
        {
        }

        internal void EditSoftwareDesign()
        {
        }

        /// <summary>
        /// Lazy validation: ExecuteValidation runs only when Data has changed since the last run,
        /// so repeated calls are cheap.
        /// </summary>
        internal bool IsValid()
        {
            if (_dataModified)
            {
                ExecuteValidation();
            }
            return _isValid;
        }

        /// <summary>
        /// Builds a fresh result tree on each call and returns the root's type after
        /// UpdatePreconditionCheckResult has raised it to the worst type among its descendants.
        /// Details are added in order, and later checks run only when the project files exist and
        /// the required project information passes.
        /// </summary>
        internal PreconditionCheckType CheckPreconditions()
        {
            PreconditionCheckResult = new PreconditionCheckResult();
            PreconditionCheckResult.Name = "Precondition check";
            PreconditionCheckResult.Description = "Checking preconditions for self and other project.";
            PreconditionCheckResult.Value = this.Data.Self;
            PreconditionCheckResult.OtherValue = this.Data.Other;
            // Invalid settings skip every file-system check; only the root carries the error.
            if (!IsValid())
            {
                PreconditionCheckResult.Type = PreconditionCheckType.Error;
                PreconditionCheckResult.Reason = "Settings are not valid.";
            }
            else
            {
                try
                {
                    // Computed once; the lambda below only reports this captured value, and the
                    // same flag decides whether the projects are loaded.
                    bool projectsExists = System.IO.File.Exists(this.Data.Self) && System.IO.File.Exists(this.Data.Other);
                    PreconditionCheckResult.AddDetail(CheckPrecondition(Preconditions.ProjectsExists, Path.GetFullPath(this.Data.Self), Path.GetFullPath(this.Data.Other), () => projectsExists));

                    // When either file is missing, the ProjectsExists detail is the only child,
                    // and the final update lifts the root to that detail's type.
                    if (projectsExists)
                    {
                        ProjectAssistant.Data self = ProjectAssistant.Persistency.Load(this.Data.Self);
                        ProjectAssistant.Data other = ProjectAssistant.Persistency.Load(this.Data.Other);

                        // Stops here when any required-information check is worse than Warning;
                        // that group's failing children then decide the root's type through the
                        // final update.
                        if (CheckRequiredProjectInformation(self, other, PreconditionCheckResult))
                        {
                            string cfgVersion;
                            // The configurator version is read from self's CFG path and checked
                            // against the resource range, minimum inclusive and maximum exclusive.
                            bool cfgVersionCheckResult = CheckCfgVersion(self.CFG.Path, out cfgVersion);
                            PreconditionCheckResult.AddDetail(CheckPrecondition(
                                Preconditions.CfgVersion, string.Format("Minimum (>=): {0}{2}Maximum (<): {1}", Resources.CFG_MINIMUM_VERSION, Resources.CFG_MAXIMUM_VERSION_EXCLUDED, Environment.NewLine), cfgVersion, () => cfgVersionCheckResult));
                            // The developer version check is skipped entirely when self has no
                            // developer path. GetDVDevApp is called twice in the lambda, but the
                            // second call hits the cache.
                            if (self.Developer.Path != null)
                            {
                                PreconditionCheckResult.AddDetail(CheckPrecondition(
                                    Preconditions.DevVersion, Resources.DEV_MINIMUM_VERSION, self.Developer.Path, () => GetDVDevApp() != null && GetDVDevApp().SupportsProjectMerge()));
                            }
                            // Passes when the two full paths differ.
                            PreconditionCheckResult.AddDetail(CheckPrecondition(Preconditions.Same, Path.GetFullPath(this.Data.Self), Path.GetFullPath(this.Data.Other), () => Path.GetFullPath(this.Data.Self) != Path.GetFullPath(this.Data.Other)));
                            // The two-value overload passes on ordinal equality, so this passes
                            // only when both file names match exactly, case included.
                            PreconditionCheckResult.AddDetail(CheckPrecondition(Preconditions.DifferentProjectNames, Path.GetFileName(this.Data.Self), Path.GetFileName(this.Data.Other)));
                            PreconditionCheckResult.AddDetail(CheckPrecondition(Preconditions.SipDiffers, self.SIP.Value, other.SIP.Value));
                            PreconditionCheckResult.AddDetail(CheckPrecondition(Preconditions.SelectedEcuInstance, self.EcuInstance, other.EcuInstance));
                            PreconditionCheckResult.AddDetail(CheckInputFiles(self, other));
                            // Setting Ok on the root does not hide failures:
                            // UpdatePreconditionCheckResult below still raises it to the worst
                            // child type.
                            PreconditionCheckResult.Type = PreconditionCheckType.Ok;
                        }
                    }
                }
                catch (PreconditionException pe)
                {
                    // Each catch turns the exception into a Failure on the root; details already
                    // added before the throw stay attached and are still folded in below.
                    PreconditionCheckResult.Type = PreconditionCheckType.Failure;
                    PreconditionCheckResult.Name = pe.Name;
                    PreconditionCheckResult.Reason = pe.Message;
                }
                catch (ApplicationException ae)
                {
                    PreconditionCheckResult.Type = PreconditionCheckType.Failure;
                    PreconditionCheckResult.Name = "Exception occurred";
                    PreconditionCheckResult.Reason = ae.Message;
                }
                catch (Exception e)
                {
                    // Exceptions of any other type also put their stack trace into Help.
                    PreconditionCheckResult.Type = PreconditionCheckType.Failure;
                    PreconditionCheckResult.Reason = e.Message;
                    PreconditionCheckResult.Help = e.StackTrace;
                    PreconditionCheckResult.Name = "Exception occurred";
                }
            }
            // Runs on every path, including after a caught exception, so each node's Type ends up
            // at least as severe as its worst descendant.
            UpdatePreconditionCheckResult(PreconditionCheckResult);
            return PreconditionCheckResult.Type;
        }

        /// <summary>
        /// Any ApplicationException from parsing, for example a null or non-numeric version, is
        /// reported as "not in range" instead of propagating.
        /// </summary>
        internal static bool CheckVersionSafe(string minimumVersion, string maximumVersion, string version)
        {
            try
            {
                return CheckVersion(minimumVersion, maximumVersion, version);
            }
            catch (ApplicationException)
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts the version when it is at or above the minimum and strictly below the maximum.
        /// An empty bound is ignored. Example: min "1.2", max "2", version "1.5" gives [1,5,0,0];
        /// it is at least [1,2,0,0] and not at least [2,0,0,0], so the result is true.
        /// </summary>
        internal static bool CheckVersion(string minimumVersion, string maximumVersion, string version)
        {
            int[] cfgVersionParts = ParseVersionInformation(version);
            if (!string.IsNullOrEmpty(minimumVersion))
            {
                int[] minimumVersionParts = ParseVersionInformation(minimumVersion);
                if (!string.IsNullOrEmpty(minimumVersion) && !CheckMinimumVersion(cfgVersionParts[0], cfgVersionParts[1],
                    cfgVersionParts[2], cfgVersionParts[3], minimumVersionParts))
                {
                    return false;
                }
            }
            if (!string.IsNullOrEmpty(maximumVersion))
            {
                int[] maximumVersionParts = ParseVersionInformation(maximumVersion);
                // CheckMinimumVersion returning true here means version >= maximum, which rejects
                // it; this is what makes the maximum exclusive.
                if (!string.IsNullOrEmpty(maximumVersion) && CheckMinimumVersion(cfgVersionParts[0], cfgVersionParts[1],
                    cfgVersionParts[2], cfgVersionParts[3], maximumVersionParts))
                {
                    return false;
                }
            }
            return true;
        }

        internal static bool CheckMinimumVersion(int majorPart, int minorPart, int buildPart, int privatePart, int[] minimumVersionParts)
        {
            if (majorPart < minimumVersionParts[0])
            {
                return false;
            }
            if (majorPart == minimumVersionParts[0] && minimumVersionParts.Length > 1)
            {
                if (minorPart < minimumVersionParts[1])
                {
                    return false;
                }
                if (minorPart == minimumVersionParts[1] && minimumVersionParts.Length > 2)
                {
                    if (buildPart < minimumVersionParts[2])
                    {
                        return false;
                    }
                    if (buildPart == minimumVersionParts[2] && minimumVersionParts.Length > 3 &&
                        privatePart < minimumVersionParts[3])
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Accepts one to four dot-separated integers and pads missing parts with zero, so "5.2"
        /// becomes [5,2,0,0]. Null or empty input, more than four parts, or any part that is not an
        /// integer (as in "1..2" or "1.2b") throws ApplicationException.
        /// </summary>
        internal static int[] ParseVersionInformation(string version)
        {
            if (string.IsNullOrEmpty(version))
            {
                throw new ApplicationException(string.Format("Invalid version string. Version: {0}", version));
            }
            string[] versionParts = version.Split(new[] { '.' });
            if (versionParts.Length > 4 || versionParts.Length < 1)
            {
                throw new ApplicationException(string.Format("Invalid version string. Version: {0}", version));
            }
            int[] parsedVersion = new int[4];
            for (int i = 0; i < versionParts.Length; i++)
            {
                int parsedVersionValue;
                if (Int32.TryParse(versionParts[i], out parsedVersionValue))
                {
                    parsedVersion[i] = parsedVersionValue;
                }
                else
                {
                    throw new ApplicationException(string.Format("Invalid version string ({0}).", version));
                }
            }
            return parsedVersion;
        }

        /// <summary>
        /// Returns the largest PreconditionCheckType in the tree without modifying it. A null node
        /// counts as Failure. Callers treat values above Warning as failing, so ordering by enum
        /// value means taking the worst result.
        /// </summary>
        internal PreconditionCheckType HighestCheckType(PreconditionCheckResult pcr)
        {
            if (pcr == null)
            {
                return PreconditionCheckType.Failure;
            }
            PreconditionCheckType type = pcr.Type;
            foreach (PreconditionCheckResult childResult in pcr.Details)
            {
                PreconditionCheckType childType = HighestCheckType(childResult);
                if (childType > type)
                {
                    type = childType;
                }
            }
            return type;
        }

        /// <summary>
        /// Entries are appended in merge order, so reversing yields the "other" projects previously
        /// merged with the current self, most recent first.
        /// </summary>
        internal IEnumerable<string> GetRecentMergedProject()
        {
            return
                LinqHelper.Queries.Reverse<string>(
                    LinqHelper.Queries.Select<string, ProjectMergeData>(
                        LinqHelper.Queries.Where<ProjectMergeData>(RecentMergedProjects, rmp => rmp.Self == Data.Self),
                        rmp => rmp.Other));
        }

        internal void AddRecentMergedProject()
        {
            // Remove drops the first entry equal to Data under ProjectMergeData's Equals before
            // the append, so a repeated pair moves to the end when equality compares contents. The
            // list keeps the result of Clone, not the live Data instance.
            RecentMergedProjects.Remove(Data);
            RecentMergedProjects.Add(Data.Clone() as ProjectMergeData);
        }

        /// <summary>
        /// False when no API can be obtained, for example when the settings are invalid or the
        /// developer executable or library is missing.
        /// </summary>
        public bool SupportsMergeSoftwareDesign()
        {
            DVDevApp api = GetDVDevApp();
            if (api == null)
            {
                return false;
            }
            return api.SupportsProjectMerge();
        }

        internal bool CheckCfgVersion(string cfgPath, out string cfgVersion)
        {
            // Reads the version resource of the configurator executable. A file without a
            // FileVersion yields null, which CheckVersionSafe reports as false.
            FileVersionInfo cfgVersionInfo = FileVersionInfo.GetVersionInfo(cfgPath);
            cfgVersion = cfgVersionInfo.FileVersion;
            return CheckVersionSafe(Resources.CFG_MINIMUM_VERSION, Resources.CFG_MAXIMUM_VERSION_EXCLUDED, cfgVersion);
        }

        /// <summary>
        /// Without SelfData there is no configurator path to inspect, so the answer is false.
        /// </summary>
        internal bool SupportsMergeECUConfiguration()
        {
            string cfgVersion;
            if (this.Data.SelfData == null)
            {
                return false;
            }
            return CheckCfgVersion(this.Data.SelfData.CFG.Path, out cfgVersion);
        }

        /// <summary>
        /// Returns null when the data is invalid or the developer executable is absent. It also
        /// returns null when the API library is absent, because the short-circuit leaves api unset.
        /// Otherwise it returns the cached instance for that library path, creating and
        /// initialising it on first use.
        /// </summary>
        internal DVDevApp GetDVDevApp()
        {
            DVDevApp api = null;
            if (IsValid())
            {
                string workingPath = Path.GetDirectoryName(this.Data.SelfData.Developer.Path);
                string executable = Path.Combine(workingPath, DeveloperExecutable);
                if (!System.IO.File.Exists(executable))
                {
                    return null;
                }
                string apiPath = Path.Combine(workingPath, DeveloperAPI);
                if (System.IO.File.Exists(apiPath) && !_dvDevApps.TryGetValue(apiPath, out api))
                {
                    api = new DVDevApp();
                    api.Init(apiPath);
                    _dvDevApps.Add(apiPath, api);
                }
            }
            return api;
        }

        /// <summary>
        /// Pass condition is ordinal string equality; two nulls also count as equal.
        /// </summary>
        private PreconditionCheckResult CheckPrecondition(Preconditions type, string value, string otherValue)
        {
            return CheckPrecondition(type, value, otherValue, () => string.Equals(value, otherValue));
        }

        /// <summary>
        /// Starts from the template for this precondition type. Only a passing check overwrites it
        /// with Ok and clears Reason and Help; a failing check keeps whatever type, reason and help
        /// the template carries. The compared values are recorded in both cases.
        /// </summary>
        private PreconditionCheckResult CheckPrecondition(Preconditions type, string value, string otherValue, LinqHelper.GenericDelegates.Func<bool> checkAction)
        {
            PreconditionCheckResult result = Precondition.GetPreconditionCheckResult(type);
            if (checkAction.Invoke())
            {
                result.Type = PreconditionCheckType.Ok;
                result.Reason = "";
                result.Help = "";
            }
            result.Value = value;
            result.OtherValue = otherValue;
            return result;
        }

        /// <summary>
        /// Compares the input file lists of both projects and returns one flat result. Per-file
        /// results are built as children only to produce a text report; ClearDetails removes them
        /// at the end, so only this result's own Type reaches the final update.
        /// </summary>
        private PreconditionCheckResult CheckInputFiles(ProjectAssistant.Data self, ProjectAssistant.Data other)
        {
            PreconditionCheckResult preconditionCheckResult = Precondition.GetPreconditionCheckResult(Preconditions.InputFiles);
            bool matches = true;
            foreach (ProjectAssistant.File selfFile in self.InputFiles)
            {
                PreconditionCheckResult fileResult = Precondition.GetPreconditionCheckResult(Preconditions.File);
                bool fileOk = false;
                fileResult.Value = selfFile.Path;
                // Name combines the file's Value with its OrderIndex, for example "Signals
                // (OrderIndex=2)".
                fileResult.Name = string.Format("{0} (OrderIndex={1})", selfFile.Value, selfFile.OrderIndex);
                StringBuilder sb = new StringBuilder();
                // The counterpart is found through File.Equals, not by path, so paths and order
                // index may still differ.
                ProjectAssistant.File otherFile = GetFileByIdentifier(other.InputFiles, selfFile);
                // A missing self file is noted but does not stop the remaining checks. The final
                // branch then cannot compare contents, so the file is not marked ok.
                if (!System.IO.File.Exists(selfFile.Path))
                {
                    sb.AppendLine("Self file does not exist.");
                }
                if (otherFile != null)
                {
                    fileResult.OtherValue = otherFile.Path;
                }
                // Only the first applicable problem in this chain is recorded: missing
                // counterpart, then missing other file, then changed order index, then content.
                if (otherFile == null)
                {
                    sb.Append("Other does not include self file.");
                }
                else if (!System.IO.File.Exists(otherFile.Path))
                {
                    sb.AppendLine("Other file does not exist.");
                }
                else if (selfFile.OrderIndex != otherFile.OrderIndex)
                {
                    sb.AppendLine("Order index changed");
                }
                else if (System.IO.File.Exists(selfFile.Path))
                {
                    // Content comparison happens only when both files exist and keep the same
                    // order index; a file is counted as matching only when the contents are
                    // identical.
                    if (Helper.FileHelper.FileCompare(selfFile.Path, otherFile.Path))
                    {
                        fileResult.Type = PreconditionCheckType.Ok;
                        fileResult.Help = string.Empty;
                        sb.AppendLine("identical");
                        fileOk = true;
                    }
                    else
                    {
                        fileResult.Reason = "differing";
                        sb.AppendLine("differing");
                    }
                }
                if (!fileOk)
                {
                    matches = false;
                }
                // Assigned last, so the accumulated messages replace any earlier Reason set in the
                // branches above.
                fileResult.Reason = sb.ToString();
                preconditionCheckResult.AddDetail(fileResult);
            }
            // Catches files present only in "other"; the first loop sees only files present in
            // self.
            foreach (ProjectAssistant.File otherFile in other.InputFiles)
            {
                ProjectAssistant.File foundFile = GetFileByIdentifier(self.InputFiles, otherFile);
                if (foundFile == null)
                {
                    PreconditionCheckResult fileResult = Precondition.GetPreconditionCheckResult(Preconditions.File);
                    fileResult.Name = otherFile.Value;
                    fileResult.Reason = "File is not included in SELF project.";
                    // OtherValue holds the file's Value, not its path, and Value stays unassigned;
                    // the report below relies on that to label the entry "new".
                    fileResult.OtherValue = otherFile.Value;
                    matches = false;
                    preconditionCheckResult.AddDetail(fileResult);
                }
            }
            // All files pass only when every self file is identical in both projects and "other"
            // has no extra files; an empty list on both sides also passes.
            if (matches)
            {
                preconditionCheckResult.Type = PreconditionCheckType.Ok;
                preconditionCheckResult.Reason = string.Empty;
                preconditionCheckResult.Help = string.Empty;
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine();
                Append(sb, "This project");
                AppendProjectInfo(sb, self);
                Append(sb, "Selected project");
                AppendProjectInfo(sb, other);
                sb.AppendLine();        
                Append(sb, "Input File Status");
                // Self files without a counterpart never got an OtherValue and are labelled
                // "missing"; every other entry shows its accumulated reason, for example
                // "identical" or "Order index changed".
                foreach (PreconditionCheckResult result in preconditionCheckResult.Details)
                {
                    if (string.IsNullOrEmpty(result.Value))
                    {
                        Append(sb, Path.GetFileName(result.OtherValue), "new");
                    }
                    else if (string.IsNullOrEmpty(result.OtherValue))
                    {
                        Append(sb, Path.GetFileName(result.Value), "missing");
                    }
                    else
                    {
                        Append(sb, Path.GetFileName(result.Value), result.Reason);
                    }
                }
                // Appended with +=, so the report follows any reason text from the template.
                preconditionCheckResult.Reason += sb.ToString();
            }
            // Cleared after the report is built, because the loop above reads the details.
            preconditionCheckResult.ClearDetails();
            return preconditionCheckResult;
        }

        /// <summary>
        /// Writes the ECU instance, then an "Input File List" heading with one "index: path" line
        /// per file, then a blank line.
        /// </summary>
        private void AppendProjectInfo(StringBuilder sb, ProjectAssistant.Data project)
        {
            
            Append(sb, "ECU Instance", project.EcuInstance);
            Append(sb, "Input File List");
            foreach (ProjectAssistant.File inputFile in project.InputFiles)
            {
                Append(sb, inputFile.OrderIndex.ToString(), inputFile.Path);
            }
            sb.AppendLine();
        }

        private void Append(StringBuilder sb, string header)
        {
            Append(sb, header, string.Empty);
        }

        private void Append(StringBuilder sb, string header, string value)
        {
            // The label (header plus colon) is left-aligned in ten characters, followed by nine
            // spaces and the value. Longer labels such as "ECU Instance:" (13 characters) are not
            // cut, so their values start further right.
            sb.AppendLine(string.Format("   {0,-10}         {1}", string.IsNullOrEmpty(header) ? string.Empty : header + ":", value));
        }

        private ProjectAssistant.File GetFileByIdentifier(List<ProjectAssistant.File> files, ProjectAssistant.File file)
        {
            return LinqHelper.Queries.FirstOrDefault<ProjectAssistant.File>(files, f => f.Equals(file));
        }

        /// <summary>
        /// Walks the tree depth-first and sets each node's Type to the worst of its own type and
        /// its children's updated types. Unlike HighestCheckType, it modifies every node.
        /// </summary>
        private void UpdatePreconditionCheckResult(PreconditionCheckResult result)
        {
            PreconditionCheckType type = result.Type;
            foreach (PreconditionCheckResult childResult in result.Details)
            {
                UpdatePreconditionCheckResult(childResult);
                if (childResult.Type > type)
                {
                    type = childResult.Type;
                }
            }
            result.Type = type;
        }

        private bool CheckRequiredProjectInformation(ProjectAssistant.Data self, ProjectAssistant.Data other,
            PreconditionCheckResult preconditionCheckResult)
        {
            // The group is attached to the parent before it is filled, so it appears in the tree
            // whatever the outcome. Its own Type is Ok, so its result depends only on the five
            // children.
            PreconditionCheckResult projectInformation = new PreconditionCheckResult();
            preconditionCheckResult.AddDetail(projectInformation);
            projectInformation.Type = PreconditionCheckType.Ok;
            projectInformation.Name = "Required project information";
            projectInformation.Description = "Checking if the projects contains all relevant information.";
            projectInformation.AddDetail(CheckPrecondition(Preconditions.ProjectSettings_SelectedEcuInstance,
                self.EcuInstance, other.EcuInstance, () => !string.IsNullOrEmpty(self.EcuInstance) && !string.IsNullOrEmpty(other.EcuInstance)));
            projectInformation.AddDetail(CheckPrecondition(Preconditions.ProjectSettings_SIP,
                self.SIP.Value, other.SIP.Value, () => !string.IsNullOrEmpty(self.SIP.Value) && !string.IsNullOrEmpty(other.SIP.Value)));
            projectInformation.AddDetail(CheckPrecondition(Preconditions.ProjectSettings_Developer,
                self.Developer.Value, other.Developer.Value, () => !string.IsNullOrEmpty(self.Developer.Value) && !string.IsNullOrEmpty(other.Developer.Value)));
            // Existence is checked for self's configurator and developer paths only; the other
            // side is recorded as empty.
            projectInformation.AddDetail(CheckPrecondition(Preconditions.CfgExists,
                self.CFG.Path, string.Empty, () => System.IO.File.Exists(self.CFG.Path)));
            projectInformation.AddDetail(CheckPrecondition(Preconditions.DevExists,
                self.Developer.Path, string.Empty, () => System.IO.File.Exists(self.Developer.Path)));
            // Warnings still let the remaining checks run; anything above Warning stops them.
            return HighestCheckType(projectInformation) <= PreconditionCheckType.Warning;
        }

        private void Data_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only flags staleness; validation runs on the next IsValid call.
            _dataModified = true;
        }

        /// <summary>
        /// The APIs are disposed before the recent list is saved. Per self project only the last
        /// ten entries, the most recently merged, are kept in list order, and duplicates are written
        /// once.
        /// </summary>
        public void Dispose()
        {
            //Dispose developer APIs
            foreach (DVDevApp dvDevApp in _dvDevApps.Values)
            {
                dvDevApp.Dispose();
            }
            // Reading RecentMergedProjects here loads the history from settings if it was never
            // read, so the saved value is rewritten on every dispose.
            StringBuilder sb = new StringBuilder();
            List<ProjectMergeData> selection = new List<ProjectMergeData>();
            //Group by Self
            foreach (KeyValuePair<string, IEnumerable<ProjectMergeData>> keyValuePair in LinqHelper.Queries.GroupBy<string, ProjectMergeData>(RecentMergedProjects, rmp => rmp.Self))
            {
                // Reverse, take ten, reverse restores the original order of the newest ten.
                // Example: twelve entries e1..e12 for one self become e12..e3 after the first
                // reverse and take, then e3..e12.
                foreach (ProjectMergeData takenItem in LinqHelper.Queries.Reverse<ProjectMergeData>(
                    LinqHelper.Queries.Take<ProjectMergeData>(LinqHelper.Queries.Reverse<ProjectMergeData>(keyValuePair.Value), 10)))
                {
                    // Contains uses ProjectMergeData's Equals, so an entry equal to one already
                    // selected is neither kept nor written again.
                    if (!selection.Contains(takenItem))
                    {
                        selection.Add(takenItem);
                        sb.AppendLine(Persistency.Serialize(takenItem));
                    }
                }
            }
            // AppendLine separates entries with Environment.NewLine, the same separator the loader
            // splits on.
            Settings.Default.RecentMergedProjects = sb.ToString();
            Settings.Default.Save();
        }
    }
}
