using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A node of the template, report and filter trees: it keeps its running node number, the id of the
/// object it shows (-1 for grouping nodes), its kind, whether that object is approved, and whether
/// the filter marks it.
/// </summary>
public class MeasurementNode : TreeNode
{
    /// <summary>
    /// What a node shows. The hcc_ names and Measurement, StationNow are the names the views test
    /// for; they stand for the kinds the data objects create.
    /// </summary>
    public enum NodeKind
    {
        RootNode,
        FilterNode,
        BubleNode,
        LocationNode,
        MeasurmentNode,
        unApproved,
        ImageReportObj,
        LocationDimention,
        Shape,
        Group,
        AssemblyGroup,
        Location,
        unanalyze,
        TitledRemoval,
        TitledChange,
        NumberedRemoval,
        NumberedChange,
        Measurement = ImageReportObj,
        StationNow = LocationDimention,
        hcc_SECTION_MASTER_DATA_STRING = BubleNode,
        hcc_STRUCTURE = Shape,
        hcc_MEASURMENT_VERSIONED = ImageReportObj,
        hcc_OBS_GEOMETRIC_SET = AssemblyGroup,
        hcc_OBSERVED_GEOMETRIC_SET = LocationDimention,
        hcc_GEOMETRIC_SET_DRAWING_CHILD = Location,
        hcc_REQUEST_CLEAN = LocationNode
    }

    private int nodeId;
    private int measurementId;
    private NodeKind kind;
    private bool approved;
    private bool filterHighlighted;

    public MeasurementNode()
        : this(string.Empty, -1, NodeKind.RootNode, -1, true)
    {
    }

    /// <summary>
    /// An object that is not approved is drawn in red.
    /// </summary>
    public MeasurementNode(string text, int index, NodeKind kind, int mId, bool approved)
        : base(text)
    {
        this.nodeId = index;
        this.kind = kind;
        this.measurementId = mId;
        this.approved = approved;
        if (!approved)
        {
            ForeColor = Color.Red;
        }
    }

    /// <summary>
    /// The views show copies of the trees they are given: a copy keeps the node's ids, kind and
    /// states (and its children, copied the same way).
    /// </summary>
    public override object Clone()
    {
        MeasurementNode clone = (MeasurementNode)base.Clone();
        clone.nodeId = nodeId;
        clone.measurementId = measurementId;
        clone.kind = kind;
        clone.approved = approved;
        clone.filterHighlighted = filterHighlighted;
        clone.ForeColor = ForeColor;
        return clone;
    }

    public int GetMeasurementId()
    {
        return measurementId;
    }

    public int GetNodeId()
    {
        return nodeId;
    }

    public NodeKind GetKind()
    {
        return kind;
    }

    public bool IsApproved()
    {
        return approved;
    }

    public void SetFilterHighlighted(bool highlighted)
    {
        filterHighlighted = highlighted;
    }

    public bool IsFilterHighlighted()
    {
        return filterHighlighted;
    }
}
