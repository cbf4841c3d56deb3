using UnityEngine;


public class ViewIdManagement
{
    /// <summary>
    /// Private, so Instance is the only object.
    /// </summary>
    private ViewIdManagement()
    {
    }

    private static ViewIdManagement viewIdManagementInstance = new ViewIdManagement();

    private static int viewIdCounter = 100000;

    public static ViewIdManagement Instance
    {
        get
        {
            return viewIdManagementInstance;
        }
    }

    /// <summary>
    /// Every call resets the counter to 100000 and returns that value.
    /// </summary>
    public static int createViewId()
    {
        return viewIdCounter = 100000;
    }
}
