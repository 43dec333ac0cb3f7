/*
 * Numbers the kinds of status panel: results or status.
 */
namespace HIPS.DemoHarness.Helpers
{
    public enum StatusPanelType
    {
        Results = 1,
        Status = 2
    }
}
