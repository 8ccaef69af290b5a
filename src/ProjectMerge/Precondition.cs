/*
 * Static catalog of precondition descriptions. The static constructor fills a dictionary of
 * template results keyed by Preconditions, each with name, description, help, reason and severity.
 * GetPreconditionCheckResult hands out deep clones, so callers can fill in values and add details
 * without altering a template. GetPreconditionChecks separately builds runnable check objects from
 * a ProjectMerger; its list holds one DataPreconditionCheck, whose texts repeat those of the
 * DevVersion template.
 */
using System.Collections.Generic;
using Vector.DaVinci.ProjectMerge.Data;
using Vector.DaVinci.ProjectMerge.Properties;

namespace Vector.DaVinci.ProjectMerge
{
    internal static class Precondition
    {
        /// <summary>
        /// Filled once by the static constructor and only read after that.
        /// </summary>
        private static Dictionary
            <Preconditions, PreconditionCheckResult> _preconditionCheckTemplates;

        /// <summary>
        /// Runs once, before the class is first used. Dictionary.Add throws on a repeated key, so
        /// each Preconditions value can have only one template.
        /// </summary>
        static Precondition()
        {
            _preconditionCheckTemplates = new Dictionary<Preconditions, PreconditionCheckResult>();

            // Warning severity, so a failure here can be ignored. The minimum version in the texts
            // comes from the CFG_MINIMUM_VERSION resource, formatted once when the class
            // initializes.
            _preconditionCheckTemplates.Add(Preconditions.CfgVersion, new PreconditionCheckResult()
            {
                Description = string.Format("Checks if required DaVinci Configurator version {0} is installed.", Resources.CFG_MINIMUM_VERSION),
                Help = string.Format("Please install DaVinci Configurator of minium version {0}, edit the project files to use this tool version and try again. Else, you will not be able to merge the ECU configuration.", Resources.CFG_MINIMUM_VERSION),
                Name = "Compatible  DaVinci Configurator version",
                Reason = "Installed version does not support merging.",
                Type = PreconditionCheckType.Warning
            });
            // Same pattern as CfgVersion, using DEV_MINIMUM_VERSION: a Warning with the version
            // formatted in once.
            _preconditionCheckTemplates.Add(Preconditions.DevVersion, new PreconditionCheckResult()
            {
                Description = string.Format("Checks if required DaVinci Developer version {0} is installed.", Resources.DEV_MINIMUM_VERSION),
                Help = string.Format("Please install DaVinci Developer of minium version {0}, edit the project files to use this tool version and try again. Else, you will not be able to merge the software design.", Resources.DEV_MINIMUM_VERSION),
                Name = "Compatible DaVinci Developer version",
                Reason = "Installed version does not support merging.",
                Type = PreconditionCheckType.Warning
            });
            // Error severity with no Help, so clones keep the empty Help from the constructor.
            _preconditionCheckTemplates.Add(Preconditions.CfgExists, new PreconditionCheckResult()
            {
                Description = "Checks if DaVinci Configurator exists.",
                Name = "DaVinci Configurator exists",
                Reason = "Specified DaVinci Configurator does not exist.",
                Type = PreconditionCheckType.Error
            });
            // Developer counterpart of CfgExists: an Error with Help left empty.
            _preconditionCheckTemplates.Add(Preconditions.DevExists, new PreconditionCheckResult()
            {
                Description = "Checks if DaVinci Developer exists.",
                Name = "DaVinci Developer exists",
                Reason = "Specified DaVinci Developer does not exists.",
                Type = PreconditionCheckType.Error
            });
            // Error: the merge cannot proceed while a project file is missing.
            _preconditionCheckTemplates.Add(Preconditions.ProjectsExists, new PreconditionCheckResult()
            {
                Description = "Checks if the merge projects exists.",
                Help = "Choose an existing project.",
                Name = "Projects exists",
                Reason = "Project file not found.",
                Type = PreconditionCheckType.Error

            });
            // Name states the passing condition ("Not the same project"), while Reason states the
            // failure.
            _preconditionCheckTemplates.Add(Preconditions.Same, new PreconditionCheckResult()
            {
                Description = "Checks if the specified OTHER project exists.",
                Help = "Choose an existing project.",
                Name = "Not the same project",
                Reason = "Cannot merge the same project.",
                Type = PreconditionCheckType.Error

            });

            // Only a Warning: a differing file name is flagged but can be ignored.
            _preconditionCheckTemplates.Add(Preconditions.DifferentProjectNames, new PreconditionCheckResult()
            {
                Description = "Checks if the specified OTHER project has the same filename.",
                Help = "Choose a project with same filename.",
                Name = "Project names are equal",
                Reason = "The selected file name differs. It seems to belong to a different project that possibly cannot be merged.",
                Type = PreconditionCheckType.Warning
            });

            // Error: a differing SIP or target selection cannot be ignored.
            _preconditionCheckTemplates.Add(Preconditions.SipDiffers, new PreconditionCheckResult()
            {
                Description = "Checks if same SIP and target are specified.",
                Help = "Update other project settings",
                Name = "Same SIP",
                Reason = "The SIP or target selection differs. The project cannot be merged",
                Type = PreconditionCheckType.Error
            });

            // No Help is set; the Reason itself tells the user to run the project update function.
            _preconditionCheckTemplates.Add(Preconditions.InputFiles, new PreconditionCheckResult()
            {
                Description = "Checks if same input files are specified and if they are equal.",
                Name = "Same input files",
                Reason = "The input files differ. The project cannot be merged. Please use the project update function to ensure that both projects have the same input files.",
                Type = PreconditionCheckType.Error
            });
            // No Reason is set, so clones start with an empty Reason.
            _preconditionCheckTemplates.Add(Preconditions.File, new PreconditionCheckResult()
            {
                Description = "Checks if files are equal",
                Help = "Please use the project update function to ensure that both projects have the same input files.",
                Name = "Same input file",
                Type = PreconditionCheckType.Error
            });
            // Like File, this template sets Help but leaves Reason empty.
            _preconditionCheckTemplates.Add(Preconditions.SelectedEcuInstance, new PreconditionCheckResult()
            {
                Description = "Checks if both projects specify the same ECU Instance",
                Help = "Please use the project update function to ensure that both projects have the same input files.",
                Name = "Same ECU Instance",
                Type = PreconditionCheckType.Error
            });
            // No Type is set, so clones of this template start as Initial. It is the only template
            // without a severity.
            _preconditionCheckTemplates.Add(Preconditions.ProjectSettings, new PreconditionCheckResult()
            {
                Description = "The selected project has to provide some must parameters.",
                Help = "Please use the project update function to ensure that both projects have the same input files.",
                Name = "Valid project settings"
            });
            // Error: the project file must name a DaVinci Developer.
            _preconditionCheckTemplates.Add(Preconditions.ProjectSettings_Developer, new PreconditionCheckResult()
            {
                Description = "Checks if DaVinci Developer is specified in project file",
                Help = "Please use the project update function to ensure that both projects have the same input files.",
                Name = "Developer is specified",
                Type = PreconditionCheckType.Error
            });
            // Error: the project file must select an ECU instance.
            _preconditionCheckTemplates.Add(Preconditions.ProjectSettings_SelectedEcuInstance, new PreconditionCheckResult()
            {
                Description = "Checks if a ECU Instance is selected in project file",
                Help = "Please use the project update function to ensure that both projects have the same input files.",
                Name = "ECU Instance is specified",
                Type = PreconditionCheckType.Error
            });
            // Error: the project file must give a SIP path.
            _preconditionCheckTemplates.Add(Preconditions.ProjectSettings_SIP, new PreconditionCheckResult()
            {
                Description = "Checks if SIP path is specified in project file",
                Help = "Please use the project update function to ensure that both projects have the same input files.",
                Name = "SIP is specified",
                Type = PreconditionCheckType.Error
            });
        }

        /// <summary>
        /// Returns a new list on each call. The value delegate puts the self project's Developer
        /// path into Result.Value. The check delegate ignores that value and passes only when
        /// projectMerger.GetDVDevApp() returns an application that reports SupportsProjectMerge;
        /// otherwise the result stays at its Warning level.
        /// </summary>
        public static IEnumerable<PreconditionCheck> GetPreconditionChecks(ProjectMerger projectMerger)
        {
            return new List<PreconditionCheck>()
            {
                new DataPreconditionCheck(
                    "Compatible DaVinci Developer version", 
                    string.Format("Checks if required DaVinci Developer version {0} is installed.", Resources.DEV_MINIMUM_VERSION),
                    string.Format("Please install DaVinci Developer of minium version {0}, edit the project files to use this tool version and try again. " +
                        "Else, you will not be able to merge the software design.", Resources.DEV_MINIMUM_VERSION),
                    "Installed version does not support merging.",
                    PreconditionCheckType.Warning,                    
                    p => p.SelfData.Developer.Path, dev => projectMerger.GetDVDevApp() != null && projectMerger.GetDVDevApp().SupportsProjectMerge())
            };
        }

        /// <summary>
        /// Clones the template so the stored entry never changes. A key with no template gets a
        /// fresh result typed Initial with empty texts.
        /// </summary>
        internal static PreconditionCheckResult GetPreconditionCheckResult(Preconditions precondition)
        {
            PreconditionCheckResult preconditionCheckResult;
            if (_preconditionCheckTemplates.TryGetValue(precondition, out preconditionCheckResult))
            {
                return (PreconditionCheckResult)preconditionCheckResult.Clone();
            }
            else
            {
                return new PreconditionCheckResult();
            }
        }
    }
}
