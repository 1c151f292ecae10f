/*
 * Helpers over a Crainiate.ERM4 Model that holds a tracking-path diagram, where "Circle" stencil
 * shapes are events, other non-"Rectangle" shapes are path nodes, and "Rectangle" shapes are count
 * labels tagged "label|<owner key>". Shape tags are '|'-separated, and the code reads the first,
 * second or third segment depending on the caller. The diagram is turned into DNode graphs, either
 * rooted at one shape or at every shape no line points into, and validity checks on lines and
 * event bindings run against the same model. calTransStatistics walks a TrackItem chain, narrowing
 * a list of tracking events at each step, and writes user counts into label shapes through
 * addShapeLabel and conversion percentages onto links. The other methods keep those labels placed
 * and pruned and build tooltip text by tracing from a label back to its owner shape through
 * control.lineDictionary ("from-to" keys to line keys) and control.shapeKeyList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Crainiate.ERM4;
using NorraTor.Entity;
using NorraTor.DataController.TrackPath;

namespace NorraTor.DataViewer.TrackPath
{
    class DiagramTool
    {
        /// <summary>
        /// Width of every label rectangle; addShapeLabel also uses half of it to centre the label
        /// under its owner.
        /// </summary>
        public static int ShapeLabelWidth = 60;
        public static int ShapeLabelHeight = 10;
        /// <summary>
        /// Gap between an owner shape's bottom edge and its label; labelOccupiedYn measures it
        /// above the shape's top instead.
        /// </summary>
        public static int LabelVoffset = 5;
        /// <summary>
        /// Built once at type initialisation from an embedded resource and shared as the icon of
        /// every label shape addShapeLabel creates.
        /// </summary>
        public static Crainiate.ERM4.Image personImage = new Crainiate.ERM4.Image(getResImage("idl0001.png"));

        //画布大小随着控件大小的修改而修改
        public static void resizeChart(object sender, EventArgs e, Model model)
        {
            // Width and height are read before Refresh; the grid becomes a quarter of the width by
            // the full height, e.g. 800x600 gives 200x600.
            int width = model.Width;
            int height = model.Height;
            model.Refresh();
            model.GridSize = new Size(width / 4, height);
        }

        //以一个真正的shape为起始点，构建出路径图形关系
        /* 形成以shapeKey为起点的路径图 */
        public static DNode constructRelationShipFromShape(string shapeKey, Model model)
        {
            Elements shapes = model.Shapes;
            Elements lines = model.Lines;

            //以下算法实现用户的模型图转换成运算模式的关系图
            DNode startNode = new DNode();
            // If shapeKey names no non-Rectangle shape, this bare node is returned with no Type
            // and no successors.
            startNode.ShapeKey = shapeKey;

            Dictionary<string, DNode> dictionary = new Dictionary<string, DNode>();

            foreach (string keyShape in shapes.Keys)
            {
                //除去标记图形
                if (!(((SolidElement)((Shape)shapes[keyShape])).StencilItem.Key.Equals("Rectangle")))
                {
                    DNode node = new DNode();
                    node.ShapeKey = keyShape;
                    node.Type = TrackTool.getPathTypeByShape((Shape)shapes[keyShape]);
                    dictionary.Add(keyShape, node);
                    // The start reference is swapped for the dictionary node so the edges added
                    // below are reachable from it.
                    if (keyShape.Equals(shapeKey))
                        startNode = node;
                }
            }
            foreach (string keyLine in lines.Keys)
            {
                Line line = (Line)lines[keyLine];
                Shape startShape = line.Start.Shape;
                Shape endShape = line.End.Shape;

                //未将线连接，则不能构造
                if ((startShape == null) || (endShape == null))
                {
                    continue;
                }
                // Both ends must be non-Rectangle shapes, otherwise the dictionary indexer throws
                // KeyNotFoundException.
                DNode startdNode = dictionary[startShape.Key];
                DNode enddNode = dictionary[endShape.Key];

                // Edges into the start shape are dropped, so no node lists the start as a
                // successor and a walk from it cannot come back to it.
                if(!enddNode.ShapeKey.Equals(shapeKey))
                    startdNode.NextNodes.Add(enddNode);
            }
            return startNode;
        }

        /* 存在无效连线 */
        public static bool isLinePointNullYn(Model model) {
            // Becomes true on the first line with a loose end; the loop still visits every
            // remaining line.
            bool linePointNullYn = false;  // 有连线构造，但是存在null节点
            Elements linesTest = model.Lines;
            foreach (string keyLine in linesTest.Keys)
            {
                Line line = (Line)linesTest[keyLine];
                if ((line.Start.Shape == null) || (line.End.Shape == null))
                {
                    linePointNullYn = true;
                }
            }
            return linePointNullYn;
        }

        /* 是否以及有连线构造 */
        public static bool existLineYn(Model model)
        {
            // 是否以及有连线构造
            bool existLineYn = false;
            Elements lines = model.Lines;
            // The result is true when the model has no lines (null or empty collection) and false
            // whenever at least one line exists.
            if (lines == null || lines.Count == 0)
                existLineYn = true;
            // 判断是否上述情况
            return existLineYn;
        }

        /* 形成以各起点为首的路径图列表 */
        public static List<DNode> constructRelationsFromStart(Model model)
        {
            Elements shapes = model.Shapes;
            Elements lines = model.Lines;
            
            List<DNode> dnodeList = new List<DNode>();  //路径图列表
            Dictionary<string, DNode> dictionary = new Dictionary<string, DNode>(); //路径图字典
           
            foreach (string keyShape in shapes.Keys)
            {
                // A node is made for every shape, but only non-Rectangle ones are stored and can
                // be returned.
                DNode node = new DNode();
                Shape shp = (Shape)shapes[keyShape];
                node.ShapeKey = keyShape;
                if (!(((SolidElement)((Shape)shp)).StencilItem.Key.Equals ("Rectangle")))   //排除矩形存储的描述信息shape
                {
                    if(!(((SolidElement)((Shape)shp)).StencilItem.Key.Equals("Circle"))){
                        // For non-Circle shapes the tag is split on '|': AccName is the first
                        // segment and Value the last, e.g. "a|b|c" gives AccName "a", Value "c".
                        node.Value = shp.Tag.ToString().Split("|".ToCharArray())[shp.Tag.ToString().Split("|".ToCharArray()).Length-1];
                        node.AccName = shp.Tag.ToString().Split("|".ToCharArray())[0];
                    }else{
                        // Circle shapes take both Value and AccName from their label text.
                        node.Value = ((Label)shp.Label).Text;
                        node.AccName = ((Label)shp.Label).Text;
                    }
                    node.Type = TrackTool.getPathTypeByShape(shp);
                    dictionary.Add(keyShape,node);
                }
            }
            HashSet<String> hashSet = new HashSet<string>();
            // Every line must be joined at both ends to non-Rectangle shapes; a loose end throws
            // NullReferenceException and a label end throws KeyNotFoundException, so
            // isLinePointNullYn can be checked first.
            foreach (string keyLine in lines.Keys)
            {
                Line line = (Line)lines[keyLine];
                Shape startShape = line.Start.Shape;
                Shape endShape = line.End.Shape;

                DNode startdNode = dictionary[startShape.Key];
                DNode enddNode = dictionary[endShape.Key];

                startdNode.NextNodes.Add(enddNode);
                // Collects every shape that is the end of at least one line.
                hashSet.Add(enddNode.ShapeKey);
            }
            // Roots are stored nodes never reached by a line: A->B, B->C yields only A, an
            // unconnected shape is its own root, and a pure cycle yields no roots.
            foreach (string keyStart in dictionary.Keys) {
                if (!(hashSet.Contains(keyStart)))  //不是任何连线的终点，则即为起点
                {
                    dnodeList.Add(dictionary[keyStart]);
                }    
            }
            return dnodeList;
        }
       
        /**
         * deal with the transition statistics
         * the process includes
         * remove the those tracking path events that are not in the tracking path
         * calculate the translation percentage on the edges
         * count the indirect conversion, and add it to the statistics table 
         */
        public static void calTransStatistics(TrackItem endPathItem, List<AGTrackingEvt> list_AGTrackingEvt, TrackPathControl control){
            // Despite its name, endPathItem is the head of the chain; the loop follows NextItem
            // from it.
            TrackItem curItem = endPathItem;
            TrackItem nextItem = endPathItem.NextItem;

            int nextLevelUserCnt = 0;       //下一shape关联事件中用户数
            int curLevelUserCnt = 0;        //当前shape关联事件中用户数

            int indirectCnt = 0;            //间接转化路径数
            // The first filter runs on the full event list; the count of what survives is the user
            // count at the head.
            List<AGTrackingEvt> remainList = TrackTool.getSpecifiedAGTrackingEvts(list_AGTrackingEvt, curItem, out indirectCnt);
            nextLevelUserCnt = remainList.Count;
            // Items of type "eid" get no label, but they still narrow the list and become curItem
            // for the next step.
            if(!curItem.Type.Equals("eid")){
                addShapeLabel((Shape)control.Model.Shapes[curItem.ShapeKey], control, nextLevelUserCnt + "", indirectCnt);
            }
            for (; nextItem != null; nextItem = nextItem.NextItem)
            {
                // Each step filters only what survived the previous one, so counts can only stay
                // the same or fall along the chain.
                remainList = TrackTool.getSpecifiedAGTrackingEvts(remainList, nextItem, out indirectCnt);
                curLevelUserCnt = remainList.Count; 
                //end event
                if(!nextItem.Type.Equals("eid")){
                    // The link is found by the "cur-next" key in control.lineDictionary; a missing
                    // pair throws KeyNotFoundException.
                    Link link = (Link)control.Model.Lines[control.lineDictionary[curItem.ShapeKey+"-"+nextItem.ShapeKey]];
                    //cal translation percentage
                    float tPct = nextLevelUserCnt == 0 ? 0 : (float)curLevelUserCnt / nextLevelUserCnt * 100;
                    string translattionStr = tPct.ToString("F1") + "%";
                    Label label = new TextLabel(translattionStr);
                    label.Offset = new PointF(-10, -15);
                    link.Label = label;
                    link.Tooltip = translattionStr;
                    //add translaction label
                    addShapeLabel((Shape)control.Model.Shapes[nextItem.ShapeKey], control, curLevelUserCnt + "", indirectCnt);
                }

                // Roll the counts forward so the next link compares against this item.
                nextLevelUserCnt = curLevelUserCnt;
                curLevelUserCnt = 0;
                curItem = nextItem;
            }
        }

    
        /* 获取event事件类型集合 */
        public static HashSet<String> enameSet(TrackPathControl control){
            // Collects the distinct non-empty third tag segments of Circle shapes; a Circle tag
            // with fewer than three segments throws IndexOutOfRangeException.
            HashSet<String> eSet = new HashSet<String>();
            Elements shapes = control.Model.Shapes;
            
            foreach (string keyShape in shapes.Keys)
            {
                Shape shape = (Shape)shapes[keyShape];
                if (((SolidElement)shape).StencilItem.Key.Equals("Circle"))
                {
                    if(!(shape.Tag.ToString().Split("|".ToCharArray())[2].Equals("")))    //event绑定不为空
                        eSet.Add(shape.Tag.ToString().Split("|".ToCharArray())[2]);
                }
            }
            return eSet;
        }
        /* event事件是否存在绑定空缺 */
        public static Boolean checkEventNullable(TrackPathControl control){
            // True when any Circle has an empty third tag segment, exactly the shapes enameSet
            // leaves out.
            Boolean eventNullYn = false;
            foreach (string keyShape in control.Model.Shapes.Keys)
            {
                Shape shape = (Shape)(control.Model).Shapes[keyShape];
                if (((SolidElement)shape).StencilItem.Key.Equals("Circle"))
                {
                    if(shape.Tag.ToString().Split("|".ToCharArray())[2].Equals(""))    //event绑定为空
                        eventNullYn = true;
                }
            }
            return eventNullYn;
        }

        /* 转化率Label显示图片 */
        public static Bitmap getResImage(String fileName) {
            // The instance is only used to reach its assembly, where the image is looked up as
            // "NorraTor.RES.TrackPath." plus fileName.
            NorraTor.RES.ResClass resClass = new NorraTor.RES.ResClass();
            System.IO.Stream stream = resClass.GetType().Assembly.GetManifestResourceStream("NorraTor.RES.TrackPath." + fileName);
            // A missing resource gives null rather than an exception.
            if (stream == null) return null;
            return new Bitmap(stream, true);
        }

        /// <summary>
        /// Compares location[x, y] by exact float equality with the point at the shape's horizontal
        /// centre, LabelVoffset above its top edge.
        /// </summary>
        public static Boolean labelOccupiedYn(int x, int y, PointF[,] location, Shape shape) {
            Boolean result = false;
            float blx = shape.Location.X + shape.Width / 2;
            float bly = shape.Location.Y - LabelVoffset;
            if (location[x, y].X == blx && location[x, y].Y == bly) {
                result = true;
            }
            return result;
        }
       /**
        * 显示标签
        */
		public static void addShapeLabel(Shape shape, TrackPathControl control, string text, int indirectCnt){
            // At most one label per shape: if any Rectangle already names this shape in its second
            // tag segment, nothing is added.
            Elements shapes = control.Model.Shapes;
            bool accountExist = false;    //需要排除账户自身的标记label
            foreach(string keyShape in shapes.Keys)
            {
                if (((SolidElement)shapes[keyShape]).StencilItem.Key.Equals("Rectangle") &&
                    shapes[keyShape].Tag.ToString().Split("|".ToCharArray())[1].Equals(shape.Key))
                {
                    accountExist = true;
                    break;
                }
            }

            if (!accountExist)
            {
                StencilItem stencil = Component.Instance.GetStencil(typeof(BasicStencil))["Rectangle"];
                // Centred under the owner: a shape at (100,50) sized 40x30 gives a label at
                // (100+20-30, 50+30+5) = (90,85).
                PointF loc = new PointF(shape.Location.X + shape.Size.Width / 2 - ShapeLabelWidth / 2,
                                        shape.Location.Y + shape.Size.Height + LabelVoffset);
                Shape labelShape = control.Model.AddShape(loc, new SizeF(ShapeLabelWidth, ShapeLabelHeight), stencil);
                // labelFollowShape, delAfShape and getParentKeyFromLabelShape all parse this
                // "label|<owner key>" format.
                labelShape.Tag = "label|" + shape.Key;
                labelShape.BorderColor = Color.Transparent;
                labelShape.AllowMove = false;
                labelShape.DrawSelected = false;
                labelShape.DrawShadow = false;
                //add translation rate icon
                labelShape.Label = new TextLabel(text);
                labelShape.Image = personImage;
                labelShape.Image.Location = new PointF(0, 4);
                labelShape.AllowMove = false;
                // text must be an integer string, as the callers' count + "" gives; anything else
                // throws FormatException.
                int totalCnt = System.Convert.ToInt32(text);
                // The tooltip names the owner's third tag segment, so the owner's tag needs at
                // least three segments.
                labelShape.Tooltip = (getLabelToolTip(totalCnt, indirectCnt, shape.Tag.ToString().Split("|".ToCharArray())[2]));
            }
		}
        /// <summary>
        /// Builds three lines: total, direct = total minus indirect, and indirect; totalCnt 10 with
        /// indirectCnt 3 reports 7 direct.
        /// </summary>
        private static string getLabelToolTip(int totalCnt,int indirectCnt,string strText){

            string strTotal=string.Format("{0}个用户点击{1}产生转化", totalCnt, strText);
            string strDirect = string.Format("{0}个直接转化", totalCnt-indirectCnt);
            string strIndirect = string.Format("{0}个间接转化", indirectCnt);
            return strTotal + "\n" + strDirect + "\n" + strIndirect;
        }

        /**
         * update label location when event displayed position changed
         */
        public static void labelFollowShape(Shape shape, TrackPathControl control){
            // Re-centres the owner's label with the same formula addShapeLabel uses, but with the
            // label's own width, and stops at the first match.
            Elements shapes = control.Model.Shapes;
            foreach (string keyShape in shapes.Keys)
            {
                Shape shapeTemp = (Shape)shapes[keyShape];
                if ((((SolidElement)shapeTemp).StencilItem.Key.Equals("Rectangle")) &&
                    shapeTemp.Tag.ToString().Split("|".ToCharArray())[1].Equals(shape.Key))
                {
                    shapeTemp.Location = new PointF(shape.Location.X + shape.Width / 2 - shapeTemp.Width / 2, shape.Location.Y + shape.Height + LabelVoffset);
                    break;
                }
            }
        }
        
        /* remove all the Account shapes except those followed the event shape */
        public static void delAfShape(TrackPathControl control){
            // Works in two passes because shapes cannot be removed while Model.Shapes is being
            // enumerated.
            Elements shapes = control.Model.Shapes;
            ArrayList label_dels = new ArrayList();
            ArrayList event_remains = new ArrayList();
            foreach (string keyStr in shapes.Keys)
            {
                Shape shape = (Shape)shapes[keyStr];
                // Rectangles whose first tag segment is not "label" land in neither list and are
                // kept.
                if ((((SolidElement)shape).StencilItem.Key.Equals("Rectangle")) &&
                    shape.Tag.ToString().Split("|".ToCharArray())[0].Equals("label"))   //将label类型的图形加入到待删除列表中
                {
                    label_dels.Add(keyStr);
                }
                //记录剩余的shape图形（这里不能在模型图遍历里面直接删除）
                else if (!(((SolidElement)shape).StencilItem.Key.Equals ("Rectangle")))
                {
                    event_remains.Add(keyStr);
                }
            }
            foreach (string step_del in label_dels)
            {
                // A label is removed only when its owner key is no longer among the remaining
                // non-Rectangle shapes.
                if(!event_remains.Contains(((Shape)shapes[step_del]).Tag.ToString().Split("|".ToCharArray())[1]))  //找到shape
                    shapes.Remove(step_del);
            }
            //删除已不存在图形的连线
            List<String> lineEKeys = new List<string>();
            // control.shapeKeyList holds shape keys the control recorded; any that no longer exist
            // in the model have their lines collected from control.lineDictionary.
            foreach(string keyTemp in control.shapeKeyList){
                if (!event_remains.Contains(keyTemp))
                {
                    foreach (string keyTmp in control.lineDictionary.Keys)
                    {
                        // Matching is on the "from" or "to" part of "from-to" keys, so only lines
                        // that start or end at the removed shape are picked up.
                        if (keyTmp.StartsWith(keyTemp + "-") || keyTmp.EndsWith("-" + keyTemp))
                        {
                            lineEKeys.Add(control.lineDictionary[keyTmp]);
                        }
                    }
                }
            }
            // Only Model.Lines is changed; the entries in control.lineDictionary and
            // control.shapeKeyList are left as they are.
            foreach(string lineKey in lineEKeys)
            {
                control.Model.Lines.Remove(lineKey);
            }
        }

        /**
        * 显示节点连接关系说明
        */
        public static void showTooltip(Shape shape, TrackPathControl control){
            // shape is expected to be a label rectangle; its text is the user count written by
            // addShapeLabel, and shapeKey is its owner.
            string text = ((Label)shape.Label).Text;
            string id = shape.Tag.ToString();
             
            /************************获取event的account数信息***************************/
            string type = id.Split("|".ToCharArray())[0];     
            string shapeKey = getParentKeyFromLabelShape(shape, control);
            Elements lines = control.Model.Lines;
            Elements shapes = control.Model.Shapes;
            Shape startShape = null;
            Shape endShape = null;
            // Takes the first line ending at the owner: startShape is its predecessor and endShape
            // the predecessor's label, if it has one.
            foreach (string keyline in lines.Keys)
            {
                Link line = (Link)lines[keyline];
                if(line.End.Shape != null)
                if (line.End.Shape.Key.Equals(shapeKey))
                {
                    startShape = line.Start.Shape;
                    foreach (string keyTemp in shapes.Keys)
                    {
                        Shape shapeTemp = (Shape)shapes[keyTemp];
                        if ((((SolidElement)shapeTemp).StencilItem.Key.Equals("Rectangle")) &&
                            shapeTemp.Tag.ToString().Split("|".ToCharArray())[1].Equals(startShape.Key))
                        {
                            endShape = (Shape)shapes[keyTemp];
                            break;
                        }
                    }
                    break;
                }
                // Meeting a line with a loose end before a match leaves the tooltip unchanged.
                if(line.End.Shape == null)
                    return;
            }
        
            // Cleared so that text from an earlier hover is not appended to.
            shape.Tooltip = "";    //先置空

            //后续用户行为ename信息
            string nextAction = "";
            // Rebuilds the path graph from the owner and takes the first Circle found on the first
            // path that has one as the following action.
            DNode start = constructRelationShipFromShape(shapeKey, control.Model);
            List<TrackItem> everyPath = TrackTool.generateAllPathsByStart(start);
            string strInfo = "";
            for (int i = 0; i < everyPath.Count; i++)
            {
                //只取事件的后一个ename信息，找到事件类型即可
                bool findEvt = false;
                for (TrackItem temp = everyPath[i]; temp != null; temp = temp.NextItem)
                {
                    if (((SolidElement)shapes[temp.ShapeKey]).StencilItem.Key.Equals("Circle"))
                    {
                        strInfo = ((Label)((SolidElement)shapes[temp.ShapeKey]).Label).Text;
                        nextAction = "后产生了" + strInfo;   
                        findEvt = true; //找到事件后，后续的ename不再取
                        break;
                    }
                    
                }
                if (findEvt)
                    break;
            }
            //当不是事件作为首节点时， 除了account数信息，再加上后续用户行为信息
            if(endShape != null)
                shape.Tooltip = "有" + ((Label)endShape.Label).Text + "个用户点击了" + ((startShape.Tag.ToString().Split("|".ToCharArray())[2])) + nextAction + ",\n其中";
            //记录每条账户图形连线的描述信息前面的事件的start账户事件名
            string atEvent = ((Shape)shapes[shapeKey]).Tag.ToString().Split("|".ToCharArray())[1];
            //当event节点作为首节点后参数进入的处理特殊情况
            if (atEvent.Equals("账户"))
            {
                shape.Tooltip = shape.Tooltip + text + "个用户点击了" + ((Shape)(control.Model.Shapes[shapeKey])).Tag.ToString().Split("|".ToCharArray())[2] + nextAction;
            }else{
                shape.Tooltip = shape.Tooltip + text + "个用户点击了" + ((Shape)(control.Model.Shapes[shapeKey])).Tag.ToString().Split("|".ToCharArray())[2];
            }
        }

        /**
         * 组织被选中事件账户的转化说明文字：事件转化次数(用户点击次数)、直接转化次数和间接转化次数
         */
        public static void showExplaination(Shape shape, TrackPathControl control){
            // shape is expected to be a label rectangle; shapeKey starts as its owner and then
            // moves along outgoing lines.
            string text = ((Label)shape.Label).Text;
            string id = shape.Tag.ToString();
            
            /************************获取event的account数信息***************************/
            string type = id.Split("|".ToCharArray())[0];
            string shapeKey = getParentKeyFromLabelShape(shape, control);
            Elements lines = control.Model.Lines;
            Elements shapes = control.Model.Shapes;

            List<string> list_JNodes = new List<string>();
            //找到所有带'label'标签的图形，取得这些图形对应的事件图形（start账户（上一级账户））
            foreach (string keyline in lines.Keys)
            {
                Link line = (Link)lines[keyline];
                if (line.Start.Shape != null)
                    if (line.Start.Shape.Key == shapeKey)
                    {
                        // Each node is recorded before shapeKey moves to that line's end, so the
                        // final end node is never added.
                        list_JNodes.Add(shapeKey);       //将用户点击的道具节点加入到路径中
                        shapeKey = line.End.Shape.Key;
                    }
            }
            List<string> list_KeyShape = new List<string>();
            // Finds the label rectangle of each collected node; nodes without a label add nothing,
            // so the two lists can differ in length.
            for (int i = 0; i < list_JNodes.Count; i++) {
                string strChName = list_JNodes[i];
                foreach (string keyTemp in shapes.Keys)
                {
                    Shape shapeTemp = (Shape)shapes[keyTemp];
                    if ((((SolidElement)shapeTemp).StencilItem.Key == "Rectangle") &&
                        shapeTemp.Tag.ToString().Split("|".ToCharArray())[1] == strChName)
                    {
                        
                        list_KeyShape.Add(((Shape)shapes[keyTemp]).Key);
                        break;
                    }
                }
            }
            string strTip=string.Empty;
            // Uses the first node's label count and third tag segment; an empty list throws
            // ArgumentOutOfRangeException.
            string strDirect = string.Format("{0}个用户点击{1}产生转化", ((Label)((SolidElement)(Shape)shapes[list_KeyShape[0]]).Label).Text, ((Shape)shapes[list_JNodes[0]]).Tag.ToString().Split("|".ToCharArray())[2]);
            string strIndirect = "{0}个直接转化";
            string strTotal = "{0}个间接转化";
        }

        /**
         * 从label标签的图形获取对应的节点的key
         */
        public static string getParentKeyFromLabelShape(Shape shape, TrackPathControl control){
            // Only a Rectangle whose first tag segment is "label" resolves, to the key of the
            // model shape named in the second segment; anything else gives null.
            if(((SolidElement)shape).StencilItem.Key.Equals ("Rectangle"))
            if(((SolidElement)shape).StencilItem.Key.Equals ("Rectangle"))
                if (shape.Tag.ToString().Split("|".ToCharArray())[0].Equals("label"))
                {
                    //获取主账户事件节点
                    return control.Model.Shapes[shape.Tag.ToString().Split("|".ToCharArray())[1]].Key;
                }
            return null;
        }
    }
}
