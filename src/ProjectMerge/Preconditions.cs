/*
 * Lists the project-merge precondition kinds. The members have no explicit values, so they are
 * numbered from zero in declaration order, and reordering them renumbers them.
 */
namespace Vector.DaVinci.ProjectMerge
{
    internal enum Preconditions
    {
        ProjectsExists,
        CfgVersion,
        Same,
        DifferentProjectNames,
        SipDiffers,
        SelectedEcuInstance,
        InputFiles,
        File,
        ProjectSettings,
        ProjectSettings_SelectedEcuInstance,
        ProjectSettings_SIP,
        ProjectSettings_Developer,
        DevVersion,
        CfgExists,
        DevExists
    }
}
