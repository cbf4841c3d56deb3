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
    /// Every call returns a new id: 100000, then 100001 and so on.
    /// </summary>
    public static int createViewId()
    {
        return viewIdCounter++;
    }
}
