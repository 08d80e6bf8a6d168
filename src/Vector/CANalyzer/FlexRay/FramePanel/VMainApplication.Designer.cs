using System;
using System.Windows.Forms;
using System.Drawing;
using DataGridViewSplitIconButtonControl;

namespace Vector.CANalyzer.FlexRay.FramePanel
{

    partial class VMainApplication
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VMainApplication));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainerStatic = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanelStatic = new System.Windows.Forms.TableLayoutPanel();
            this.panelButtonsStatic = new System.Windows.Forms.Panel();
            this.btnHelpStatic = new System.Windows.Forms.Button();
            this.btnDeleteRowStatic = new System.Windows.Forms.Button();
            this.btnAddRowStatic = new System.Windows.Forms.Button();
            this.btnDatabaseStatic = new System.Windows.Forms.Button();
            this.toolPanelStatic = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedToolStrip();
            this.lblStaticFrames = new System.Windows.Forms.ToolStripLabel();
            this.mGridStatic = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedGrid();
            this.colAction = new DataGridViewSplitIconButtonControl.DataGridViewSplitIconButtonColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFrameID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCycleOffset = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colCycleRepetition = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colCluster = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colChannelMask = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colSync = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colNF = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPayloadPreamble = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colTransmissionFlag = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colInitialUpdate = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPayloadLength = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabStaticData = new System.Windows.Forms.TabControl();
            this.tabStaticRaw = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedTabPage();
            this.mGridStaticPayload = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedGrid();
            this.colRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabStaticSignal = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedTabPage();
            this.mGridStaticSignal = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedGrid();
            this.colStaticSigName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStaticSigRawValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStaticSigPhysValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStaticSigUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imageListPayloadView = new System.Windows.Forms.ImageList(this.components);
            this.toolPanelStaticPayload = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedToolStrip();
            this.lblStaticPayload = new System.Windows.Forms.ToolStripLabel();
            this.lblStaticByteNr = new System.Windows.Forms.ToolStripLabel();
            this.splitContainerDynamic = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanelDynamic = new System.Windows.Forms.TableLayoutPanel();
            this.panelButtonsDynamic = new System.Windows.Forms.Panel();
            this.btnHelpDynamic = new System.Windows.Forms.Button();
            this.btnDeleteRowDynamic = new System.Windows.Forms.Button();
            this.btnAddRowDynamic = new System.Windows.Forms.Button();
            this.btnDatabaseDynamic = new System.Windows.Forms.Button();
            this.toolPanelDynamic = new System.Windows.Forms.ToolStrip();
            this.lblDynamicFrames = new System.Windows.Forms.ToolStripLabel();
            this.mGridDynamic = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedGrid();
            this.colActionDyn = new DataGridViewSplitIconButtonControl.DataGridViewSplitIconButtonColumn();
            this.colNameDyn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFrameIDDyn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCycleOffsetDyn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colCycleRepetitionDyn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colClusterDyn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colChannelMaskDyn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colPayloadPreambleDyn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colTransmissionFlagDyn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colInitialUpdateDyn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colPayloadLengthDyn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMaxPayload = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCurPayload = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabDynamicData = new System.Windows.Forms.TabControl();
            this.tabDynamicRaw = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedTabPage();
            this.mGridDynamicPayload = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedGrid();
            this.dynColRange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol32 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol22 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol23 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol24 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol25 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol26 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol27 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol28 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol29 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol30 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dynCol31 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabDynamicSignal = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedTabPage();
            this.mGridDynamicSignal = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedGrid();
            this.colDynSigName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDynSigRawValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDynSigPhysValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDynSigUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolPanelDynamicPayload = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedToolStrip();
            this.lblDynamicPayload = new System.Windows.Forms.ToolStripLabel();
            this.lblDynamicByteNr = new System.Windows.Forms.ToolStripLabel();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.lblFormat = new System.Windows.Forms.ToolStripStatusLabel();
            this.imageListEnabled = new System.Windows.Forms.ImageList(this.components);
            this.imageListDisabled = new System.Windows.Forms.ImageList(this.components);
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabStatic = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedTabPage();
            this.tabDynamic = new Vector.CANalyzer.FlexRay.FramePanel.VMainApplication.DoubleBufferedTabPage();
            this.imageListFrames = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerStatic)).BeginInit();
            this.splitContainerStatic.Panel1.SuspendLayout();
            this.splitContainerStatic.Panel2.SuspendLayout();
            this.splitContainerStatic.SuspendLayout();
            this.tableLayoutPanelStatic.SuspendLayout();
            this.panelButtonsStatic.SuspendLayout();
            this.toolPanelStatic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridStatic)).BeginInit();
            this.tabStaticData.SuspendLayout();
            this.tabStaticRaw.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridStaticPayload)).BeginInit();
            this.tabStaticSignal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridStaticSignal)).BeginInit();
            this.toolPanelStaticPayload.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDynamic)).BeginInit();
            this.splitContainerDynamic.Panel1.SuspendLayout();
            this.splitContainerDynamic.Panel2.SuspendLayout();
            this.splitContainerDynamic.SuspendLayout();
            this.tableLayoutPanelDynamic.SuspendLayout();
            this.panelButtonsDynamic.SuspendLayout();
            this.toolPanelDynamic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridDynamic)).BeginInit();
            this.tabDynamicData.SuspendLayout();
            this.tabDynamicRaw.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridDynamicPayload)).BeginInit();
            this.tabDynamicSignal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridDynamicSignal)).BeginInit();
            this.toolPanelDynamicPayload.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabStatic.SuspendLayout();
            this.tabDynamic.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerStatic
            // 
            this.splitContainerStatic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainerStatic, "splitContainerStatic");
            this.splitContainerStatic.Name = "splitContainerStatic";
            // 
            // splitContainerStatic.Panel1
            // 
            this.splitContainerStatic.Panel1.Controls.Add(this.tableLayoutPanelStatic);
            // 
            // splitContainerStatic.Panel2
            // 
            this.splitContainerStatic.Panel2.Controls.Add(this.tabStaticData);
            this.splitContainerStatic.Panel2.Controls.Add(this.toolPanelStaticPayload);
            // 
            // tableLayoutPanelStatic
            // 
            resources.ApplyResources(this.tableLayoutPanelStatic, "tableLayoutPanelStatic");
            this.tableLayoutPanelStatic.Controls.Add(this.panelButtonsStatic, 0, 2);
            this.tableLayoutPanelStatic.Controls.Add(this.toolPanelStatic, 0, 0);
            this.tableLayoutPanelStatic.Controls.Add(this.mGridStatic, 0, 1);
            this.tableLayoutPanelStatic.Name = "tableLayoutPanelStatic";
            // 
            // panelButtonsStatic
            // 
            resources.ApplyResources(this.panelButtonsStatic, "panelButtonsStatic");
            this.panelButtonsStatic.Controls.Add(this.btnHelpStatic);
            this.panelButtonsStatic.Controls.Add(this.btnDeleteRowStatic);
            this.panelButtonsStatic.Controls.Add(this.btnAddRowStatic);
            this.panelButtonsStatic.Controls.Add(this.btnDatabaseStatic);
            this.panelButtonsStatic.Name = "panelButtonsStatic";
            // 
            // btnHelpStatic
            // 
            resources.ApplyResources(this.btnHelpStatic, "btnHelpStatic");
            this.btnHelpStatic.Name = "btnHelpStatic";
            this.btnHelpStatic.UseVisualStyleBackColor = true;
            this.btnHelpStatic.Click += new System.EventHandler(this.OnHelp);
            // 
            // btnDeleteRowStatic
            // 
            resources.ApplyResources(this.btnDeleteRowStatic, "btnDeleteRowStatic");
            this.btnDeleteRowStatic.Name = "btnDeleteRowStatic";
            this.btnDeleteRowStatic.UseVisualStyleBackColor = true;
            this.btnDeleteRowStatic.Click += new System.EventHandler(this.OnDeleteRowStatic);
            // 
            // btnAddRowStatic
            // 
            resources.ApplyResources(this.btnAddRowStatic, "btnAddRowStatic");
            this.btnAddRowStatic.Name = "btnAddRowStatic";
            this.btnAddRowStatic.UseVisualStyleBackColor = true;
            this.btnAddRowStatic.Click += new System.EventHandler(this.OnAddRowStatic);
            // 
            // btnDatabaseStatic
            // 
            resources.ApplyResources(this.btnDatabaseStatic, "btnDatabaseStatic");
            this.btnDatabaseStatic.Name = "btnDatabaseStatic";
            this.btnDatabaseStatic.UseVisualStyleBackColor = true;
            // 
            // toolPanelStatic
            // 
            resources.ApplyResources(this.toolPanelStatic, "toolPanelStatic");
            this.toolPanelStatic.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolPanelStatic.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStaticFrames});
            this.toolPanelStatic.Name = "toolPanelStatic";
            // 
            // lblStaticFrames
            // 
            resources.ApplyResources(this.lblStaticFrames, "lblStaticFrames");
            this.lblStaticFrames.Name = "lblStaticFrames";
            // 
            // mGridStatic
            // 
            this.mGridStatic.AllowDrop = true;
            this.mGridStatic.AllowUserToAddRows = false;
            this.mGridStatic.AllowUserToResizeRows = false;
            this.mGridStatic.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mGridStatic.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.mGridStatic.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mGridStatic.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colAction,
            this.colName,
            this.colFrameID,
            this.colCycleOffset,
            this.colCycleRepetition,
            this.colCluster,
            this.colChannelMask,
            this.colSync,
            this.colNF,
            this.colPayloadPreamble,
            this.colTransmissionFlag,
            this.colInitialUpdate,
            this.colPayloadLength});
            resources.ApplyResources(this.mGridStatic, "mGridStatic");
            this.mGridStatic.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.mGridStatic.MultiSelect = false;
            this.mGridStatic.Name = "mGridStatic";
            this.mGridStatic.RowHeadersVisible = false;
            this.mGridStatic.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mGridStatic.ShowEditingIcon = false;
            // 
            // colAction
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.Control;
            this.colAction.DefaultCellStyle = dataGridViewCellStyle2;
            this.colAction.Frozen = true;
            resources.ApplyResources(this.colAction, "colAction");
            this.colAction.ImageListDisabled = null;
            this.colAction.ImageListEnabled = null;
            this.colAction.Name = "colAction";
            this.colAction.ReadOnly = true;
            this.colAction.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colName
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            this.colName.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colFrameID
            // 
            resources.ApplyResources(this.colFrameID, "colFrameID");
            this.colFrameID.Name = "colFrameID";
            // 
            // colCycleOffset
            // 
            resources.ApplyResources(this.colCycleOffset, "colCycleOffset");
            this.colCycleOffset.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31",
            "32",
            "33",
            "34",
            "35",
            "36",
            "37",
            "38",
            "39",
            "40",
            "41",
            "42",
            "43",
            "44",
            "45",
            "46",
            "47",
            "48",
            "49",
            "50",
            "51",
            "52",
            "53",
            "54",
            "55",
            "56",
            "57",
            "58",
            "59",
            "60",
            "61",
            "62",
            "63"});
            this.colCycleOffset.Name = "colCycleOffset";
            this.colCycleOffset.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCycleOffset.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colCycleRepetition
            // 
            resources.ApplyResources(this.colCycleRepetition, "colCycleRepetition");
            this.colCycleRepetition.Items.AddRange(new object[] {
            "1",
            "2",
            "4",
            "8",
            "16",
            "32",
            "64"});
            this.colCycleRepetition.Name = "colCycleRepetition";
            this.colCycleRepetition.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCycleRepetition.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colCluster
            // 
            this.colCluster.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.colCluster, "colCluster");
            this.colCluster.Items.AddRange(new object[] {
            "1"});
            this.colCluster.Name = "colCluster";
            this.colCluster.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCluster.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colChannelMask
            // 
            resources.ApplyResources(this.colChannelMask, "colChannelMask");
            this.colChannelMask.Items.AddRange(new object[] {
            "A",
            "B",
            "AB"});
            this.colChannelMask.Name = "colChannelMask";
            this.colChannelMask.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colChannelMask.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colSync
            // 
            resources.ApplyResources(this.colSync, "colSync");
            this.colSync.Items.AddRange(new object[] {
            "None",
            "Sync",
            "Startup"});
            this.colSync.Name = "colSync";
            this.colSync.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colSync.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colNF
            // 
            this.colNF.FalseValue = "false";
            resources.ApplyResources(this.colNF, "colNF");
            this.colNF.IndeterminateValue = "false";
            this.colNF.Name = "colNF";
            this.colNF.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colNF.TrueValue = "true";
            // 
            // colPayloadPreamble
            // 
            this.colPayloadPreamble.FalseValue = "false";
            resources.ApplyResources(this.colPayloadPreamble, "colPayloadPreamble");
            this.colPayloadPreamble.IndeterminateValue = "false";
            this.colPayloadPreamble.Name = "colPayloadPreamble";
            this.colPayloadPreamble.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colPayloadPreamble.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colPayloadPreamble.TrueValue = "true";
            // 
            // colTransmissionFlag
            // 
            resources.ApplyResources(this.colTransmissionFlag, "colTransmissionFlag");
            this.colTransmissionFlag.Items.AddRange(new object[] {
            "Time triggered",
            "Event triggered"});
            this.colTransmissionFlag.Name = "colTransmissionFlag";
            this.colTransmissionFlag.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colTransmissionFlag.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colInitialUpdate
            // 
            this.colInitialUpdate.FalseValue = "false";
            resources.ApplyResources(this.colInitialUpdate, "colInitialUpdate");
            this.colInitialUpdate.IndeterminateValue = "false";
            this.colInitialUpdate.Name = "colInitialUpdate";
            this.colInitialUpdate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colInitialUpdate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colInitialUpdate.TrueValue = "true";
            // 
            // colPayloadLength
            // 
            resources.ApplyResources(this.colPayloadLength, "colPayloadLength");
            this.colPayloadLength.Name = "colPayloadLength";
            // 
            // tabStaticData
            // 
            this.tabStaticData.Controls.Add(this.tabStaticRaw);
            this.tabStaticData.Controls.Add(this.tabStaticSignal);
            resources.ApplyResources(this.tabStaticData, "tabStaticData");
            this.tabStaticData.ImageList = this.imageListPayloadView;
            this.tabStaticData.Name = "tabStaticData";
            this.tabStaticData.SelectedIndex = 0;
            this.tabStaticData.SelectedIndexChanged += new System.EventHandler(this.OnTabStaticPayloadChanged);
            // 
            // tabStaticRaw
            // 
            this.tabStaticRaw.Controls.Add(this.mGridStaticPayload);
            resources.ApplyResources(this.tabStaticRaw, "tabStaticRaw");
            this.tabStaticRaw.Name = "tabStaticRaw";
            this.tabStaticRaw.UseVisualStyleBackColor = true;
            // 
            // mGridStaticPayload
            // 
            this.mGridStaticPayload.AllowUserToAddRows = false;
            this.mGridStaticPayload.AllowUserToDeleteRows = false;
            this.mGridStaticPayload.AllowUserToResizeRows = false;
            this.mGridStaticPayload.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mGridStaticPayload.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.mGridStaticPayload.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mGridStaticPayload.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colRange,
            this.col32,
            this.col1,
            this.col2,
            this.col3,
            this.col4,
            this.col5,
            this.col6,
            this.col7,
            this.col8,
            this.col9,
            this.col10,
            this.col11,
            this.col12,
            this.col13,
            this.col14,
            this.col15,
            this.col16,
            this.col17,
            this.col18,
            this.col19,
            this.col20,
            this.col21,
            this.col22,
            this.col23,
            this.col24,
            this.col25,
            this.col26,
            this.col27,
            this.col28,
            this.col29,
            this.col30,
            this.col31});
            resources.ApplyResources(this.mGridStaticPayload, "mGridStaticPayload");
            this.mGridStaticPayload.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.mGridStaticPayload.MultiSelect = false;
            this.mGridStaticPayload.Name = "mGridStaticPayload";
            this.mGridStaticPayload.RowHeadersVisible = false;
            this.mGridStaticPayload.ShowEditingIcon = false;
            // 
            // colRange
            // 
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colRange.DefaultCellStyle = dataGridViewCellStyle5;
            resources.ApplyResources(this.colRange, "colRange");
            this.colRange.Name = "colRange";
            this.colRange.ReadOnly = true;
            this.colRange.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col32
            // 
            resources.ApplyResources(this.col32, "col32");
            this.col32.Name = "col32";
            this.col32.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col1
            // 
            resources.ApplyResources(this.col1, "col1");
            this.col1.Name = "col1";
            this.col1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col2
            // 
            resources.ApplyResources(this.col2, "col2");
            this.col2.Name = "col2";
            this.col2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col3
            // 
            resources.ApplyResources(this.col3, "col3");
            this.col3.Name = "col3";
            this.col3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col4
            // 
            resources.ApplyResources(this.col4, "col4");
            this.col4.Name = "col4";
            this.col4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col5
            // 
            resources.ApplyResources(this.col5, "col5");
            this.col5.Name = "col5";
            this.col5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col6
            // 
            resources.ApplyResources(this.col6, "col6");
            this.col6.Name = "col6";
            this.col6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col7
            // 
            resources.ApplyResources(this.col7, "col7");
            this.col7.Name = "col7";
            this.col7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col8
            // 
            resources.ApplyResources(this.col8, "col8");
            this.col8.Name = "col8";
            this.col8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col9
            // 
            resources.ApplyResources(this.col9, "col9");
            this.col9.Name = "col9";
            this.col9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col10
            // 
            resources.ApplyResources(this.col10, "col10");
            this.col10.Name = "col10";
            this.col10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col11
            // 
            resources.ApplyResources(this.col11, "col11");
            this.col11.Name = "col11";
            this.col11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col12
            // 
            resources.ApplyResources(this.col12, "col12");
            this.col12.Name = "col12";
            this.col12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col13
            // 
            resources.ApplyResources(this.col13, "col13");
            this.col13.Name = "col13";
            this.col13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col14
            // 
            resources.ApplyResources(this.col14, "col14");
            this.col14.Name = "col14";
            this.col14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col15
            // 
            resources.ApplyResources(this.col15, "col15");
            this.col15.Name = "col15";
            this.col15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col16
            // 
            resources.ApplyResources(this.col16, "col16");
            this.col16.Name = "col16";
            this.col16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col17
            // 
            resources.ApplyResources(this.col17, "col17");
            this.col17.Name = "col17";
            this.col17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col18
            // 
            resources.ApplyResources(this.col18, "col18");
            this.col18.Name = "col18";
            this.col18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col19
            // 
            resources.ApplyResources(this.col19, "col19");
            this.col19.Name = "col19";
            this.col19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col20
            // 
            resources.ApplyResources(this.col20, "col20");
            this.col20.Name = "col20";
            this.col20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col21
            // 
            resources.ApplyResources(this.col21, "col21");
            this.col21.Name = "col21";
            this.col21.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col22
            // 
            resources.ApplyResources(this.col22, "col22");
            this.col22.Name = "col22";
            this.col22.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col23
            // 
            resources.ApplyResources(this.col23, "col23");
            this.col23.Name = "col23";
            this.col23.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col24
            // 
            resources.ApplyResources(this.col24, "col24");
            this.col24.Name = "col24";
            this.col24.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col25
            // 
            resources.ApplyResources(this.col25, "col25");
            this.col25.Name = "col25";
            this.col25.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col26
            // 
            resources.ApplyResources(this.col26, "col26");
            this.col26.Name = "col26";
            this.col26.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col27
            // 
            resources.ApplyResources(this.col27, "col27");
            this.col27.Name = "col27";
            this.col27.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col28
            // 
            resources.ApplyResources(this.col28, "col28");
            this.col28.Name = "col28";
            this.col28.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col29
            // 
            resources.ApplyResources(this.col29, "col29");
            this.col29.Name = "col29";
            this.col29.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col30
            // 
            resources.ApplyResources(this.col30, "col30");
            this.col30.Name = "col30";
            this.col30.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col31
            // 
            resources.ApplyResources(this.col31, "col31");
            this.col31.Name = "col31";
            this.col31.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabStaticSignal
            // 
            this.tabStaticSignal.Controls.Add(this.mGridStaticSignal);
            resources.ApplyResources(this.tabStaticSignal, "tabStaticSignal");
            this.tabStaticSignal.Name = "tabStaticSignal";
            this.tabStaticSignal.UseVisualStyleBackColor = true;
            // 
            // mGridStaticSignal
            // 
            this.mGridStaticSignal.AllowUserToAddRows = false;
            this.mGridStaticSignal.AllowUserToDeleteRows = false;
            this.mGridStaticSignal.AllowUserToResizeRows = false;
            this.mGridStaticSignal.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mGridStaticSignal.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.mGridStaticSignal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mGridStaticSignal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStaticSigName,
            this.colStaticSigRawValue,
            this.colStaticSigPhysValue,
            this.colStaticSigUnit});
            resources.ApplyResources(this.mGridStaticSignal, "mGridStaticSignal");
            this.mGridStaticSignal.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.mGridStaticSignal.MultiSelect = false;
            this.mGridStaticSignal.Name = "mGridStaticSignal";
            this.mGridStaticSignal.RowHeadersVisible = false;
            this.mGridStaticSignal.ShowEditingIcon = false;
            // 
            // colStaticSigName
            // 
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            this.colStaticSigName.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.colStaticSigName, "colStaticSigName");
            this.colStaticSigName.Name = "colStaticSigName";
            this.colStaticSigName.ReadOnly = true;
            // 
            // colStaticSigRawValue
            // 
            resources.ApplyResources(this.colStaticSigRawValue, "colStaticSigRawValue");
            this.colStaticSigRawValue.Name = "colStaticSigRawValue";
            // 
            // colStaticSigPhysValue
            // 
            resources.ApplyResources(this.colStaticSigPhysValue, "colStaticSigPhysValue");
            this.colStaticSigPhysValue.Name = "colStaticSigPhysValue";
            // 
            // colStaticSigUnit
            // 
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            this.colStaticSigUnit.DefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this.colStaticSigUnit, "colStaticSigUnit");
            this.colStaticSigUnit.Name = "colStaticSigUnit";
            this.colStaticSigUnit.ReadOnly = true;
            // 
            // imageListPayloadView
            // 
            this.imageListPayloadView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPayloadView.ImageStream")));
            this.imageListPayloadView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListPayloadView.Images.SetKeyName(0, "RawDataView.png");
            this.imageListPayloadView.Images.SetKeyName(1, "signalFR.png");
            // 
            // toolPanelStaticPayload
            // 
            this.toolPanelStaticPayload.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolPanelStaticPayload.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStaticPayload,
            this.lblStaticByteNr});
            resources.ApplyResources(this.toolPanelStaticPayload, "toolPanelStaticPayload");
            this.toolPanelStaticPayload.Name = "toolPanelStaticPayload";
            // 
            // lblStaticPayload
            // 
            resources.ApplyResources(this.lblStaticPayload, "lblStaticPayload");
            this.lblStaticPayload.Image = global::Vector.CANalyzer.FlexRay.FramePanel.Images.PayloadView;
            this.lblStaticPayload.Name = "lblStaticPayload";
            // 
            // lblStaticByteNr
            // 
            resources.ApplyResources(this.lblStaticByteNr, "lblStaticByteNr");
            this.lblStaticByteNr.Name = "lblStaticByteNr";
            // 
            // splitContainerDynamic
            // 
            this.splitContainerDynamic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.splitContainerDynamic, "splitContainerDynamic");
            this.splitContainerDynamic.Name = "splitContainerDynamic";
            // 
            // splitContainerDynamic.Panel1
            // 
            this.splitContainerDynamic.Panel1.Controls.Add(this.tableLayoutPanelDynamic);
            // 
            // splitContainerDynamic.Panel2
            // 
            this.splitContainerDynamic.Panel2.Controls.Add(this.tabDynamicData);
            this.splitContainerDynamic.Panel2.Controls.Add(this.toolPanelDynamicPayload);
            // 
            // tableLayoutPanelDynamic
            // 
            resources.ApplyResources(this.tableLayoutPanelDynamic, "tableLayoutPanelDynamic");
            this.tableLayoutPanelDynamic.Controls.Add(this.panelButtonsDynamic, 0, 2);
            this.tableLayoutPanelDynamic.Controls.Add(this.toolPanelDynamic, 0, 0);
            this.tableLayoutPanelDynamic.Controls.Add(this.mGridDynamic, 0, 1);
            this.tableLayoutPanelDynamic.Name = "tableLayoutPanelDynamic";
            // 
            // panelButtonsDynamic
            // 
            resources.ApplyResources(this.panelButtonsDynamic, "panelButtonsDynamic");
            this.panelButtonsDynamic.Controls.Add(this.btnHelpDynamic);
            this.panelButtonsDynamic.Controls.Add(this.btnDeleteRowDynamic);
            this.panelButtonsDynamic.Controls.Add(this.btnAddRowDynamic);
            this.panelButtonsDynamic.Controls.Add(this.btnDatabaseDynamic);
            this.panelButtonsDynamic.Name = "panelButtonsDynamic";
            // 
            // btnHelpDynamic
            // 
            resources.ApplyResources(this.btnHelpDynamic, "btnHelpDynamic");
            this.btnHelpDynamic.Name = "btnHelpDynamic";
            this.btnHelpDynamic.UseVisualStyleBackColor = true;
            this.btnHelpDynamic.Click += new System.EventHandler(this.OnHelp);
            // 
            // btnDeleteRowDynamic
            // 
            resources.ApplyResources(this.btnDeleteRowDynamic, "btnDeleteRowDynamic");
            this.btnDeleteRowDynamic.Name = "btnDeleteRowDynamic";
            this.btnDeleteRowDynamic.UseVisualStyleBackColor = true;
            this.btnDeleteRowDynamic.Click += new System.EventHandler(this.OnDeleteRowDynamic);
            // 
            // btnAddRowDynamic
            // 
            resources.ApplyResources(this.btnAddRowDynamic, "btnAddRowDynamic");
            this.btnAddRowDynamic.Name = "btnAddRowDynamic";
            this.btnAddRowDynamic.UseVisualStyleBackColor = true;
            this.btnAddRowDynamic.Click += new System.EventHandler(this.OnAddRowDynamic);
            // 
            // btnDatabaseDynamic
            // 
            resources.ApplyResources(this.btnDatabaseDynamic, "btnDatabaseDynamic");
            this.btnDatabaseDynamic.Name = "btnDatabaseDynamic";
            this.btnDatabaseDynamic.UseVisualStyleBackColor = true;
            // 
            // toolPanelDynamic
            // 
            resources.ApplyResources(this.toolPanelDynamic, "toolPanelDynamic");
            this.toolPanelDynamic.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolPanelDynamic.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDynamicFrames});
            this.toolPanelDynamic.Name = "toolPanelDynamic";
            // 
            // lblDynamicFrames
            // 
            resources.ApplyResources(this.lblDynamicFrames, "lblDynamicFrames");
            this.lblDynamicFrames.Name = "lblDynamicFrames";
            // 
            // mGridDynamic
            // 
            this.mGridDynamic.AllowDrop = true;
            this.mGridDynamic.AllowUserToAddRows = false;
            this.mGridDynamic.AllowUserToResizeRows = false;
            this.mGridDynamic.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mGridDynamic.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this.mGridDynamic.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mGridDynamic.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colActionDyn,
            this.colNameDyn,
            this.colFrameIDDyn,
            this.colCycleOffsetDyn,
            this.colCycleRepetitionDyn,
            this.colClusterDyn,
            this.colChannelMaskDyn,
            this.colPayloadPreambleDyn,
            this.colTransmissionFlagDyn,
            this.colInitialUpdateDyn,
            this.colPayloadLengthDyn,
            this.colMaxPayload,
            this.colCurPayload});
            resources.ApplyResources(this.mGridDynamic, "mGridDynamic");
            this.mGridDynamic.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.mGridDynamic.MultiSelect = false;
            this.mGridDynamic.Name = "mGridDynamic";
            this.mGridDynamic.RowHeadersVisible = false;
            this.mGridDynamic.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mGridDynamic.ShowEditingIcon = false;
            // 
            // colActionDyn
            // 
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.Control;
            this.colActionDyn.DefaultCellStyle = dataGridViewCellStyle10;
            this.colActionDyn.Frozen = true;
            resources.ApplyResources(this.colActionDyn, "colActionDyn");
            this.colActionDyn.ImageListDisabled = null;
            this.colActionDyn.ImageListEnabled = null;
            this.colActionDyn.Name = "colActionDyn";
            this.colActionDyn.ReadOnly = true;
            this.colActionDyn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colNameDyn
            // 
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
            this.colNameDyn.DefaultCellStyle = dataGridViewCellStyle11;
            resources.ApplyResources(this.colNameDyn, "colNameDyn");
            this.colNameDyn.Name = "colNameDyn";
            this.colNameDyn.ReadOnly = true;
            // 
            // colFrameIDDyn
            // 
            resources.ApplyResources(this.colFrameIDDyn, "colFrameIDDyn");
            this.colFrameIDDyn.Name = "colFrameIDDyn";
            // 
            // colCycleOffsetDyn
            // 
            resources.ApplyResources(this.colCycleOffsetDyn, "colCycleOffsetDyn");
            this.colCycleOffsetDyn.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23",
            "24",
            "25",
            "26",
            "27",
            "28",
            "29",
            "30",
            "31",
            "32",
            "33",
            "34",
            "35",
            "36",
            "37",
            "38",
            "39",
            "40",
            "41",
            "42",
            "43",
            "44",
            "45",
            "46",
            "47",
            "48",
            "49",
            "50",
            "51",
            "52",
            "53",
            "54",
            "55",
            "56",
            "57",
            "58",
            "59",
            "60",
            "61",
            "62",
            "63"});
            this.colCycleOffsetDyn.Name = "colCycleOffsetDyn";
            this.colCycleOffsetDyn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCycleOffsetDyn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colCycleRepetitionDyn
            // 
            resources.ApplyResources(this.colCycleRepetitionDyn, "colCycleRepetitionDyn");
            this.colCycleRepetitionDyn.Items.AddRange(new object[] {
            "1",
            "2",
            "4",
            "8",
            "16",
            "32",
            "64"});
            this.colCycleRepetitionDyn.Name = "colCycleRepetitionDyn";
            this.colCycleRepetitionDyn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colCycleRepetitionDyn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colClusterDyn
            // 
            resources.ApplyResources(this.colClusterDyn, "colClusterDyn");
            this.colClusterDyn.Items.AddRange(new object[] {
            "1"});
            this.colClusterDyn.Name = "colClusterDyn";
            this.colClusterDyn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colClusterDyn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colChannelMaskDyn
            // 
            resources.ApplyResources(this.colChannelMaskDyn, "colChannelMaskDyn");
            this.colChannelMaskDyn.Items.AddRange(new object[] {
            "A",
            "B",
            "AB"});
            this.colChannelMaskDyn.Name = "colChannelMaskDyn";
            this.colChannelMaskDyn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colChannelMaskDyn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colPayloadPreambleDyn
            // 
            this.colPayloadPreambleDyn.FalseValue = "false";
            resources.ApplyResources(this.colPayloadPreambleDyn, "colPayloadPreambleDyn");
            this.colPayloadPreambleDyn.IndeterminateValue = "false";
            this.colPayloadPreambleDyn.Name = "colPayloadPreambleDyn";
            this.colPayloadPreambleDyn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colPayloadPreambleDyn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colPayloadPreambleDyn.TrueValue = "true";
            // 
            // colTransmissionFlagDyn
            // 
            resources.ApplyResources(this.colTransmissionFlagDyn, "colTransmissionFlagDyn");
            this.colTransmissionFlagDyn.Items.AddRange(new object[] {
            "Time triggered",
            "Event triggered"});
            this.colTransmissionFlagDyn.Name = "colTransmissionFlagDyn";
            this.colTransmissionFlagDyn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colTransmissionFlagDyn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colInitialUpdateDyn
            // 
            this.colInitialUpdateDyn.FalseValue = "false";
            resources.ApplyResources(this.colInitialUpdateDyn, "colInitialUpdateDyn");
            this.colInitialUpdateDyn.IndeterminateValue = "false";
            this.colInitialUpdateDyn.Name = "colInitialUpdateDyn";
            this.colInitialUpdateDyn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colInitialUpdateDyn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colInitialUpdateDyn.TrueValue = "true";
            // 
            // colPayloadLengthDyn
            // 
            resources.ApplyResources(this.colPayloadLengthDyn, "colPayloadLengthDyn");
            this.colPayloadLengthDyn.Name = "colPayloadLengthDyn";
            // 
            // colMaxPayload
            // 
            resources.ApplyResources(this.colMaxPayload, "colMaxPayload");
            this.colMaxPayload.Name = "colMaxPayload";
            // 
            // colCurPayload
            // 
            resources.ApplyResources(this.colCurPayload, "colCurPayload");
            this.colCurPayload.Name = "colCurPayload";
            // 
            // tabDynamicData
            // 
            this.tabDynamicData.Controls.Add(this.tabDynamicRaw);
            this.tabDynamicData.Controls.Add(this.tabDynamicSignal);
            resources.ApplyResources(this.tabDynamicData, "tabDynamicData");
            this.tabDynamicData.ImageList = this.imageListPayloadView;
            this.tabDynamicData.Name = "tabDynamicData";
            this.tabDynamicData.SelectedIndex = 0;
            this.tabDynamicData.SelectedIndexChanged += new System.EventHandler(this.OnTabDynamicPayloadChanged);
            // 
            // tabDynamicRaw
            // 
            this.tabDynamicRaw.Controls.Add(this.mGridDynamicPayload);
            resources.ApplyResources(this.tabDynamicRaw, "tabDynamicRaw");
            this.tabDynamicRaw.Name = "tabDynamicRaw";
            this.tabDynamicRaw.UseVisualStyleBackColor = true;
            // 
            // mGridDynamicPayload
            // 
            this.mGridDynamicPayload.AllowUserToAddRows = false;
            this.mGridDynamicPayload.AllowUserToDeleteRows = false;
            this.mGridDynamicPayload.AllowUserToResizeRows = false;
            this.mGridDynamicPayload.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mGridDynamicPayload.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.mGridDynamicPayload.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mGridDynamicPayload.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dynColRange,
            this.dynCol32,
            this.dynCol1,
            this.dynCol2,
            this.dynCol3,
            this.dynCol4,
            this.dynCol5,
            this.dynCol6,
            this.dynCol7,
            this.dynCol8,
            this.dynCol9,
            this.dynCol10,
            this.dynCol11,
            this.dynCol12,
            this.dynCol13,
            this.dynCol14,
            this.dynCol15,
            this.dynCol16,
            this.dynCol17,
            this.dynCol18,
            this.dynCol19,
            this.dynCol20,
            this.dynCol21,
            this.dynCol22,
            this.dynCol23,
            this.dynCol24,
            this.dynCol25,
            this.dynCol26,
            this.dynCol27,
            this.dynCol28,
            this.dynCol29,
            this.dynCol30,
            this.dynCol31});
            resources.ApplyResources(this.mGridDynamicPayload, "mGridDynamicPayload");
            this.mGridDynamicPayload.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.mGridDynamicPayload.MultiSelect = false;
            this.mGridDynamicPayload.Name = "mGridDynamicPayload";
            this.mGridDynamicPayload.RowHeadersVisible = false;
            this.mGridDynamicPayload.ShowEditingIcon = false;
            // 
            // dynColRange
            // 
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.dynColRange.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this.dynColRange, "dynColRange");
            this.dynColRange.Name = "dynColRange";
            this.dynColRange.ReadOnly = true;
            this.dynColRange.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol32
            // 
            resources.ApplyResources(this.dynCol32, "dynCol32");
            this.dynCol32.Name = "dynCol32";
            this.dynCol32.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol1
            // 
            resources.ApplyResources(this.dynCol1, "dynCol1");
            this.dynCol1.Name = "dynCol1";
            this.dynCol1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol2
            // 
            resources.ApplyResources(this.dynCol2, "dynCol2");
            this.dynCol2.Name = "dynCol2";
            this.dynCol2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol3
            // 
            resources.ApplyResources(this.dynCol3, "dynCol3");
            this.dynCol3.Name = "dynCol3";
            this.dynCol3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol4
            // 
            resources.ApplyResources(this.dynCol4, "dynCol4");
            this.dynCol4.Name = "dynCol4";
            this.dynCol4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol5
            // 
            resources.ApplyResources(this.dynCol5, "dynCol5");
            this.dynCol5.Name = "dynCol5";
            this.dynCol5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol6
            // 
            resources.ApplyResources(this.dynCol6, "dynCol6");
            this.dynCol6.Name = "dynCol6";
            this.dynCol6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol7
            // 
            resources.ApplyResources(this.dynCol7, "dynCol7");
            this.dynCol7.Name = "dynCol7";
            this.dynCol7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol8
            // 
            resources.ApplyResources(this.dynCol8, "dynCol8");
            this.dynCol8.Name = "dynCol8";
            this.dynCol8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol9
            // 
            resources.ApplyResources(this.dynCol9, "dynCol9");
            this.dynCol9.Name = "dynCol9";
            this.dynCol9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol10
            // 
            resources.ApplyResources(this.dynCol10, "dynCol10");
            this.dynCol10.Name = "dynCol10";
            this.dynCol10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol11
            // 
            resources.ApplyResources(this.dynCol11, "dynCol11");
            this.dynCol11.Name = "dynCol11";
            this.dynCol11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol12
            // 
            resources.ApplyResources(this.dynCol12, "dynCol12");
            this.dynCol12.Name = "dynCol12";
            this.dynCol12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol13
            // 
            resources.ApplyResources(this.dynCol13, "dynCol13");
            this.dynCol13.Name = "dynCol13";
            this.dynCol13.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol14
            // 
            resources.ApplyResources(this.dynCol14, "dynCol14");
            this.dynCol14.Name = "dynCol14";
            this.dynCol14.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol15
            // 
            resources.ApplyResources(this.dynCol15, "dynCol15");
            this.dynCol15.Name = "dynCol15";
            this.dynCol15.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol16
            // 
            resources.ApplyResources(this.dynCol16, "dynCol16");
            this.dynCol16.Name = "dynCol16";
            this.dynCol16.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol17
            // 
            resources.ApplyResources(this.dynCol17, "dynCol17");
            this.dynCol17.Name = "dynCol17";
            this.dynCol17.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol18
            // 
            resources.ApplyResources(this.dynCol18, "dynCol18");
            this.dynCol18.Name = "dynCol18";
            this.dynCol18.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol19
            // 
            resources.ApplyResources(this.dynCol19, "dynCol19");
            this.dynCol19.Name = "dynCol19";
            this.dynCol19.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol20
            // 
            resources.ApplyResources(this.dynCol20, "dynCol20");
            this.dynCol20.Name = "dynCol20";
            this.dynCol20.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol21
            // 
            resources.ApplyResources(this.dynCol21, "dynCol21");
            this.dynCol21.Name = "dynCol21";
            this.dynCol21.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol22
            // 
            resources.ApplyResources(this.dynCol22, "dynCol22");
            this.dynCol22.Name = "dynCol22";
            this.dynCol22.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol23
            // 
            resources.ApplyResources(this.dynCol23, "dynCol23");
            this.dynCol23.Name = "dynCol23";
            this.dynCol23.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol24
            // 
            resources.ApplyResources(this.dynCol24, "dynCol24");
            this.dynCol24.Name = "dynCol24";
            this.dynCol24.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol25
            // 
            resources.ApplyResources(this.dynCol25, "dynCol25");
            this.dynCol25.Name = "dynCol25";
            this.dynCol25.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol26
            // 
            resources.ApplyResources(this.dynCol26, "dynCol26");
            this.dynCol26.Name = "dynCol26";
            this.dynCol26.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol27
            // 
            resources.ApplyResources(this.dynCol27, "dynCol27");
            this.dynCol27.Name = "dynCol27";
            this.dynCol27.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol28
            // 
            resources.ApplyResources(this.dynCol28, "dynCol28");
            this.dynCol28.Name = "dynCol28";
            this.dynCol28.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol29
            // 
            resources.ApplyResources(this.dynCol29, "dynCol29");
            this.dynCol29.Name = "dynCol29";
            this.dynCol29.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol30
            // 
            resources.ApplyResources(this.dynCol30, "dynCol30");
            this.dynCol30.Name = "dynCol30";
            this.dynCol30.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dynCol31
            // 
            resources.ApplyResources(this.dynCol31, "dynCol31");
            this.dynCol31.Name = "dynCol31";
            this.dynCol31.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabDynamicSignal
            // 
            this.tabDynamicSignal.Controls.Add(this.mGridDynamicSignal);
            resources.ApplyResources(this.tabDynamicSignal, "tabDynamicSignal");
            this.tabDynamicSignal.Name = "tabDynamicSignal";
            this.tabDynamicSignal.UseVisualStyleBackColor = true;
            // 
            // mGridDynamicSignal
            // 
            this.mGridDynamicSignal.AllowUserToAddRows = false;
            this.mGridDynamicSignal.AllowUserToDeleteRows = false;
            this.mGridDynamicSignal.AllowUserToResizeRows = false;
            this.mGridDynamicSignal.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.mGridDynamicSignal.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.mGridDynamicSignal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mGridDynamicSignal.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDynSigName,
            this.colDynSigRawValue,
            this.colDynSigPhysValue,
            this.colDynSigUnit});
            resources.ApplyResources(this.mGridDynamicSignal, "mGridDynamicSignal");
            this.mGridDynamicSignal.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.mGridDynamicSignal.MultiSelect = false;
            this.mGridDynamicSignal.Name = "mGridDynamicSignal";
            this.mGridDynamicSignal.RowHeadersVisible = false;
            this.mGridDynamicSignal.ShowEditingIcon = false;
            // 
            // colDynSigName
            // 
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
            this.colDynSigName.DefaultCellStyle = dataGridViewCellStyle15;
            resources.ApplyResources(this.colDynSigName, "colDynSigName");
            this.colDynSigName.Name = "colDynSigName";
            this.colDynSigName.ReadOnly = true;
            // 
            // colDynSigRawValue
            // 
            resources.ApplyResources(this.colDynSigRawValue, "colDynSigRawValue");
            this.colDynSigRawValue.Name = "colDynSigRawValue";
            // 
            // colDynSigPhysValue
            // 
            resources.ApplyResources(this.colDynSigPhysValue, "colDynSigPhysValue");
            this.colDynSigPhysValue.Name = "colDynSigPhysValue";
            // 
            // colDynSigUnit
            // 
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Control;
            this.colDynSigUnit.DefaultCellStyle = dataGridViewCellStyle16;
            resources.ApplyResources(this.colDynSigUnit, "colDynSigUnit");
            this.colDynSigUnit.Name = "colDynSigUnit";
            this.colDynSigUnit.ReadOnly = true;
            // 
            // toolPanelDynamicPayload
            // 
            this.toolPanelDynamicPayload.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolPanelDynamicPayload.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDynamicPayload,
            this.lblDynamicByteNr});
            resources.ApplyResources(this.toolPanelDynamicPayload, "toolPanelDynamicPayload");
            this.toolPanelDynamicPayload.Name = "toolPanelDynamicPayload";
            // 
            // lblDynamicPayload
            // 
            resources.ApplyResources(this.lblDynamicPayload, "lblDynamicPayload");
            this.lblDynamicPayload.Image = global::Vector.CANalyzer.FlexRay.FramePanel.Images.PayloadView;
            this.lblDynamicPayload.Name = "lblDynamicPayload";
            // 
            // lblDynamicByteNr
            // 
            resources.ApplyResources(this.lblDynamicByteNr, "lblDynamicByteNr");
            this.lblDynamicByteNr.Name = "lblDynamicByteNr";
            // 
            // statusBar
            // 
            this.statusBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblFormat});
            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.Name = "statusBar";
            // 
            // lblFormat
            // 
            this.lblFormat.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.lblFormat.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.lblFormat.Name = "lblFormat";
            resources.ApplyResources(this.lblFormat, "lblFormat");
            // 
            // imageListEnabled
            // 
            this.imageListEnabled.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListEnabled.ImageStream")));
            this.imageListEnabled.TransparentColor = System.Drawing.Color.Black;
            this.imageListEnabled.Images.SetKeyName(0, "FrameRunFR.png");
            this.imageListEnabled.Images.SetKeyName(1, "FrameStopFR.png");
            // 
            // imageListDisabled
            // 
            this.imageListDisabled.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDisabled.ImageStream")));
            this.imageListDisabled.TransparentColor = System.Drawing.Color.Black;
            this.imageListDisabled.Images.SetKeyName(0, "FrameRunGray.png");
            this.imageListDisabled.Images.SetKeyName(1, "FrameStopGray.png");
            // 
            // tabMain
            // 
            resources.ApplyResources(this.tabMain, "tabMain");
            this.tabMain.Controls.Add(this.tabStatic);
            this.tabMain.Controls.Add(this.tabDynamic);
            this.tabMain.ImageList = this.imageListFrames;
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyDown);
            this.tabMain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnControlKeyUp);
            // 
            // tabStatic
            // 
            this.tabStatic.Controls.Add(this.splitContainerStatic);
            resources.ApplyResources(this.tabStatic, "tabStatic");
            this.tabStatic.Name = "tabStatic";
            this.tabStatic.UseVisualStyleBackColor = true;
            // 
            // tabDynamic
            // 
            this.tabDynamic.Controls.Add(this.splitContainerDynamic);
            resources.ApplyResources(this.tabDynamic, "tabDynamic");
            this.tabDynamic.Name = "tabDynamic";
            this.tabDynamic.UseVisualStyleBackColor = true;
            // 
            // imageListFrames
            // 
            this.imageListFrames.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFrames.ImageStream")));
            this.imageListFrames.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListFrames.Images.SetKeyName(0, "FrameStatic2.png");
            this.imageListFrames.Images.SetKeyName(1, "FrameDynamic2.png");
            // 
            // VMainApplication
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.tabMain);
            this.DoubleBuffered = true;
            this.Name = "VMainApplication";
            this.Load += new System.EventHandler(this.OnLoad);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
            this.splitContainerStatic.Panel1.ResumeLayout(false);
            this.splitContainerStatic.Panel2.ResumeLayout(false);
            this.splitContainerStatic.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerStatic)).EndInit();
            this.splitContainerStatic.ResumeLayout(false);
            this.tableLayoutPanelStatic.ResumeLayout(false);
            this.tableLayoutPanelStatic.PerformLayout();
            this.panelButtonsStatic.ResumeLayout(false);
            this.toolPanelStatic.ResumeLayout(false);
            this.toolPanelStatic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridStatic)).EndInit();
            this.tabStaticData.ResumeLayout(false);
            this.tabStaticRaw.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridStaticPayload)).EndInit();
            this.tabStaticSignal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridStaticSignal)).EndInit();
            this.toolPanelStaticPayload.ResumeLayout(false);
            this.toolPanelStaticPayload.PerformLayout();
            this.splitContainerDynamic.Panel1.ResumeLayout(false);
            this.splitContainerDynamic.Panel2.ResumeLayout(false);
            this.splitContainerDynamic.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerDynamic)).EndInit();
            this.splitContainerDynamic.ResumeLayout(false);
            this.tableLayoutPanelDynamic.ResumeLayout(false);
            this.tableLayoutPanelDynamic.PerformLayout();
            this.panelButtonsDynamic.ResumeLayout(false);
            this.toolPanelDynamic.ResumeLayout(false);
            this.toolPanelDynamic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGridDynamic)).EndInit();
            this.tabDynamicData.ResumeLayout(false);
            this.tabDynamicRaw.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridDynamicPayload)).EndInit();
            this.tabDynamicSignal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGridDynamicSignal)).EndInit();
            this.toolPanelDynamicPayload.ResumeLayout(false);
            this.toolPanelDynamicPayload.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tabStatic.ResumeLayout(false);
            this.tabDynamic.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.SplitContainer splitContainerStatic;
        private System.Windows.Forms.SplitContainer splitContainerDynamic;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel lblFormat;
        private System.Windows.Forms.ToolStripLabel lblStaticPayload;
        public System.Windows.Forms.ToolStripLabel lblStaticByteNr;
        private System.Windows.Forms.ToolStripLabel lblDynamicPayload;
        public System.Windows.Forms.ToolStripLabel lblDynamicByteNr;
        private TabControl tabStaticData;
        private TabControl tabDynamicData;
        private DataGridViewTextBoxColumn colStaticSigName;
        private DataGridViewTextBoxColumn colStaticSigRawValue;
        private DataGridViewTextBoxColumn colStaticSigPhysValue;
        private DataGridViewTextBoxColumn colStaticSigUnit;
        private DataGridViewTextBoxColumn colDynSigName;
        private DataGridViewTextBoxColumn colDynSigRawValue;
        private DataGridViewTextBoxColumn colDynSigPhysValue;
        private DataGridViewTextBoxColumn colDynSigUnit;

        private DoubleBufferedTabPage tabStatic;
        private DoubleBufferedTabPage tabDynamic;
        private DoubleBufferedGrid mGridStatic;
        public DoubleBufferedGrid mGridStaticPayload;
        private DoubleBufferedGrid mGridDynamic;
        public DoubleBufferedGrid mGridDynamicPayload;
        private DoubleBufferedToolStrip toolPanelStaticPayload;
        private DoubleBufferedToolStrip toolPanelDynamicPayload;
        private DoubleBufferedTabPage tabStaticRaw;
        private DoubleBufferedTabPage tabStaticSignal;
        private DoubleBufferedTabPage tabDynamicRaw;
        private DoubleBufferedTabPage tabDynamicSignal;
        private DoubleBufferedGrid mGridStaticSignal;
        private DoubleBufferedGrid mGridDynamicSignal;
        private DataGridViewTextBoxColumn colRange;
        private DataGridViewTextBoxColumn col32;
        private DataGridViewTextBoxColumn col1;
        private DataGridViewTextBoxColumn col2;
        private DataGridViewTextBoxColumn col3;
        private DataGridViewTextBoxColumn col4;
        private DataGridViewTextBoxColumn col5;
        private DataGridViewTextBoxColumn col6;
        private DataGridViewTextBoxColumn col7;
        private DataGridViewTextBoxColumn col8;
        private DataGridViewTextBoxColumn col9;
        private DataGridViewTextBoxColumn col10;
        private DataGridViewTextBoxColumn col11;
        private DataGridViewTextBoxColumn col12;
        private DataGridViewTextBoxColumn col13;
        private DataGridViewTextBoxColumn col14;
        private DataGridViewTextBoxColumn col15;
        private DataGridViewTextBoxColumn col16;
        private DataGridViewTextBoxColumn col17;
        private DataGridViewTextBoxColumn col18;
        private DataGridViewTextBoxColumn col19;
        private DataGridViewTextBoxColumn col20;
        private DataGridViewTextBoxColumn col21;
        private DataGridViewTextBoxColumn col22;
        private DataGridViewTextBoxColumn col23;
        private DataGridViewTextBoxColumn col24;
        private DataGridViewTextBoxColumn col25;
        private DataGridViewTextBoxColumn col26;
        private DataGridViewTextBoxColumn col27;
        private DataGridViewTextBoxColumn col28;
        private DataGridViewTextBoxColumn col29;
        private DataGridViewTextBoxColumn col30;
        private DataGridViewTextBoxColumn col31;
        private DataGridViewTextBoxColumn dynColRange;
        private DataGridViewTextBoxColumn dynCol32;
        private DataGridViewTextBoxColumn dynCol1;
        private DataGridViewTextBoxColumn dynCol2;
        private DataGridViewTextBoxColumn dynCol3;
        private DataGridViewTextBoxColumn dynCol4;
        private DataGridViewTextBoxColumn dynCol5;
        private DataGridViewTextBoxColumn dynCol6;
        private DataGridViewTextBoxColumn dynCol7;
        private DataGridViewTextBoxColumn dynCol8;
        private DataGridViewTextBoxColumn dynCol9;
        private DataGridViewTextBoxColumn dynCol10;
        private DataGridViewTextBoxColumn dynCol11;
        private DataGridViewTextBoxColumn dynCol12;
        private DataGridViewTextBoxColumn dynCol13;
        private DataGridViewTextBoxColumn dynCol14;
        private DataGridViewTextBoxColumn dynCol15;
        private DataGridViewTextBoxColumn dynCol16;
        private DataGridViewTextBoxColumn dynCol17;
        private DataGridViewTextBoxColumn dynCol18;
        private DataGridViewTextBoxColumn dynCol19;
        private DataGridViewTextBoxColumn dynCol20;
        private DataGridViewTextBoxColumn dynCol21;
        private DataGridViewTextBoxColumn dynCol22;
        private DataGridViewTextBoxColumn dynCol23;
        private DataGridViewTextBoxColumn dynCol24;
        private DataGridViewTextBoxColumn dynCol25;
        private DataGridViewTextBoxColumn dynCol26;
        private DataGridViewTextBoxColumn dynCol27;
        private DataGridViewTextBoxColumn dynCol28;
        private DataGridViewTextBoxColumn dynCol29;
        private DataGridViewTextBoxColumn dynCol30;
        private DataGridViewTextBoxColumn dynCol31;
        public ImageList imageListEnabled;
        public ImageList imageListDisabled;
        private ImageList imageListFrames;
        private ImageList imageListPayloadView;
        private TableLayoutPanel tableLayoutPanelStatic;
        private Panel panelButtonsStatic;
        private Button btnHelpStatic;
        public Button btnDeleteRowStatic;
        public Button btnAddRowStatic;
        public Button btnDatabaseStatic;
        private DoubleBufferedToolStrip toolPanelStatic;
        private ToolStripLabel lblStaticFrames;
        private DataGridViewSplitIconButtonColumn colAction;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colFrameID;
        private DataGridViewComboBoxColumn colCycleOffset;
        private DataGridViewComboBoxColumn colCycleRepetition;
        private DataGridViewComboBoxColumn colCluster;
        private DataGridViewComboBoxColumn colChannelMask;
        private DataGridViewComboBoxColumn colSync;
        private DataGridViewCheckBoxColumn colNF;
        private DataGridViewCheckBoxColumn colPayloadPreamble;
        private DataGridViewComboBoxColumn colTransmissionFlag;
        private DataGridViewCheckBoxColumn colInitialUpdate;
        private DataGridViewTextBoxColumn colPayloadLength;
        private TableLayoutPanel tableLayoutPanelDynamic;
        private Panel panelButtonsDynamic;
        private Button btnHelpDynamic;
        public Button btnDeleteRowDynamic;
        public Button btnAddRowDynamic;
        public Button btnDatabaseDynamic;
        private ToolStrip toolPanelDynamic;
        private ToolStripLabel lblDynamicFrames;
        private DataGridViewSplitIconButtonColumn colActionDyn;
        private DataGridViewTextBoxColumn colNameDyn;
        private DataGridViewTextBoxColumn colFrameIDDyn;
        public DataGridViewComboBoxColumn colCycleOffsetDyn;
        private DataGridViewComboBoxColumn colCycleRepetitionDyn;
        private DataGridViewComboBoxColumn colClusterDyn;
        private DataGridViewComboBoxColumn colChannelMaskDyn;
        private DataGridViewCheckBoxColumn colPayloadPreambleDyn;
        private DataGridViewComboBoxColumn colTransmissionFlagDyn;
        private DataGridViewCheckBoxColumn colInitialUpdateDyn;
        private DataGridViewTextBoxColumn colPayloadLengthDyn;
        private DataGridViewTextBoxColumn colMaxPayload;
        private DataGridViewTextBoxColumn colCurPayload;
    }
}
