/*
 * Issue statuses whose names are compared as strings; issues marked Confirmed are left out of
 * request mails built from all issues.
 */
namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Models
{
    internal enum OutlookIssueStatus
    {
        Unset,

        NotRevised,

        CorrectionPolicyExamined,

        CorrectionPolicyApproved,

        Revised,

        Confirmed,

        No,

        GoodPoint
    }
}
