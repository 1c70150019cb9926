/*
 * Keeps a camera view, a blob view and a map view on screen, and turns mouse drags on the camera
 * view into a distance estimate. The service outside this form pushes bitmaps, the world map and
 * robot location estimates in through the properties. The image setters swap the new bitmap into
 * its picture box and dispose the old one. The map is redrawn from Map and RobotLocations only
 * when the map box paints. The drag handlers share _capturing, _center, _radius, _currentRect and
 * _ready, and the Paint handler reads them to draw the selection rectangle.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

namespace Microsoft.Robotics.Services.Sample.SimpleVision
{
    internal class VisionForm : Form
    {
        
        // Variables:
        double WorldToImage = 100.0;
        /// <summary>
        /// Becomes true when the first drag ends and nothing in this form clears it, so from then
        /// on the selection rectangle is always painted and button1_Click is allowed to sample.
        /// </summary>
        bool _ready = false;

        SimpleVisionOperations _mainPort = null;    // vision service port for SubmitResult
        Bitmap _cameraImage = null;
        Bitmap _testImage = null;
        WorldMap.Proxy.WorldMapState _map = null;
        List<Localize.Heat> _robotLocations = null;
        Bitmap _mapImage = null;
        Robot _bot = null;

        private System.ComponentModel.IContainer components = null;

        #region Properties

        /// <summary>
        /// Assigns the new bitmap to the box before disposing the one it replaces, so the box never
        /// paints a disposed image. The form therefore owns every bitmap passed in, and a caller
        /// must not use a bitmap again once it has been replaced.
        /// </summary>
        public Bitmap CameraImage
        {
            get { return _cameraImage; }
            set 
            
            { 
                _cameraImage = value;

                Image oldImage = picCamera.Image;
                picCamera.Image = value;
                if (oldImage != null)
                    oldImage.Dispose();
            }
        }

        /// <summary>
        /// Same swap-then-dispose ownership rule as CameraImage, for the blob picture.
        /// </summary>
        public Bitmap TestImage
        {
            get { return _testImage; }
            set
            {
                _testImage = value;
                Image oldImage = picTest.Image;
                picTest.Image = value;
                if (oldImage != null)
                    oldImage.Dispose();
            }
        }

        /// <summary>
        /// Storing a map does not repaint anything; picMap draws it on its next paint, which the
        /// picMap mouse handlers force.
        /// </summary>
        public WorldMap.Proxy.WorldMapState Map
        {
            get { return _map; }
            set { _map = value; }
        }

        /// <summary>
        /// The list is read as-is on each map paint, so a caller that changes it later changes what
        /// the next paint shows.
        /// </summary>
        public List<Localize.Heat> RobotLocations
        {
            get { return _robotLocations; }
            set { _robotLocations = value; }
        }

        /// <summary>
        /// Same swap-then-dispose ownership rule as CameraImage, for the map picture box.
        /// </summary>
        public Bitmap MapImage
        {
            get { return _mapImage; }
            set 
            {
                _mapImage = value;
                Image oldImage = picMap.Image;
                picMap.Image = value;
                if (oldImage != null)
                    oldImage.Dispose();
            }
        }


        public Robot Bot
        {
            get { return _bot; }
            set { _bot = value; }
        }
        #endregion


        /// <summary>
        /// The port is kept so OnClosed can post a drop message to the service.
        /// </summary>
        public VisionForm(SimpleVisionOperations mainPort)
        {
            InitializeComponent();
            _mainPort = mainPort;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out two 320x240 picture boxes, the same size as the service's fixed image size,
        /// plus the map box, which is 300x200. It wires the camera box's mouse and paint events to
        /// the drag logic and the map box's events to the map drawing; button6 is created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.picCamera = new System.Windows.Forms.PictureBox();
            this.picTest = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.button6 = new System.Windows.Forms.Button();
            this.picMap = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picCamera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTest)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMap)).BeginInit();
            this.SuspendLayout();
            // 
            // picCamera
            // 
            this.picCamera.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picCamera.Location = new System.Drawing.Point(19, 27);
            this.picCamera.Name = "picCamera";
            this.picCamera.Size = new System.Drawing.Size(320, 240);
            this.picCamera.TabIndex = 0;
            this.picCamera.TabStop = false;
            this.picCamera.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picCamera_MouseMove);
            this.picCamera.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCamera_MouseDown);
            this.picCamera.Paint += new System.Windows.Forms.PaintEventHandler(this.picCamera_Paint);
            this.picCamera.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picCamera_MouseUp);
            // 
            // picTest
            // 
            this.picTest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picTest.Location = new System.Drawing.Point(399, 27);
            this.picTest.Name = "picTest";
            this.picTest.Size = new System.Drawing.Size(320, 240);
            this.picTest.TabIndex = 2;
            this.picTest.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(150, 270);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Camera";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(548, 270);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 20;
            this.label2.Text = "Blobs";
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(194, 527);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(366, 23);
            this.button6.TabIndex = 26;
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Visible = false;
            // 
            // picMap
            // 
            this.picMap.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.picMap.BackColor = System.Drawing.Color.Black;
            this.picMap.Location = new System.Drawing.Point(222, 299);
            this.picMap.Name = "picMap";
            this.picMap.Size = new System.Drawing.Size(300, 200);
            this.picMap.TabIndex = 27;
            this.picMap.TabStop = false;
            this.picMap.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picMap_MouseMove);
            this.picMap.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picMap_MouseClick);
            this.picMap.Paint += new System.Windows.Forms.PaintEventHandler(this.picMap_Paint);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(165, 507);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 13);
            this.label3.TabIndex = 28;
            this.label3.Text = "Map";
            // 
            // VisionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(745, 574);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.picMap);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picTest);
            this.Controls.Add(this.picCamera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "VisionForm";
            this.Text = "Vision";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.VisionForm_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.VisionForm_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.VisionForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picCamera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTest)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMap)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        // =====================================
        // keypress handling
        void VisionForm_KeyDown(object sender, KeyEventArgs e)
        {
        }

        void VisionForm_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        void VisionForm_KeyUp(object sender, KeyEventArgs e)
        {
        }

        // select part of image to compute min/max
        bool _capturing = false;
        Point _center;
        Rectangle _currentRect;
        int _radius;
        private System.Windows.Forms.PictureBox picCamera;
        private System.Windows.Forms.PictureBox picTest;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.PictureBox picMap;
        private System.Windows.Forms.Label label3;

        /// <summary>
        /// Starts a drag: the press point becomes the circle centre for sampling and the top edge
        /// for the distance estimate, and the rectangle collapses to zero size at that point.
        /// </summary>
        void picCamera_MouseDown(object sender, MouseEventArgs e)
        {
            _capturing = true;

            _center = new Point(e.X, e.Y);
            _currentRect = new Rectangle(e.X, e.Y, 0, 0);
        }

        // RGB to normalized RGB
        double[] RGB2NormRGB(double red, double green, double blue)
        {
            // Each channel is divided by the channel sum, so the three results add up to 1; for
            // example 200,50,50 gives 0.8, 0.2, 0.2. Black, with a sum of 0, stays 0, 0, 0.
            double[] normedRGB = new double[3];

            // scale by the sum
            double sum = red + green + blue;
            if (sum == 0)
                return normedRGB;
            normedRGB[0] = red / sum;
            normedRGB[1] = green / sum;
            normedRGB[2] = blue / sum;

            return normedRGB;
        }

        // RGB to HSV, computed on normalized RGB
        double[] RGB2HSV(double red, double green, double blue)
        {
            // Because hue, saturation and value are taken from normalized channels, V is the
            // largest share of the sum and lies between one third and 1, or is 0 for black.
            // Tracing: pure red gives hue 0; yellow 255,255,0 normalizes to 0.5,0.5,0, the red
            // branch gives 1, that is 60 degrees, and 60/360 is about 0.167; pure green gives
            // 120/360, about 0.333.
            double[] normedRGB = RGB2NormRGB(red, green, blue);

            // Make an array to hold the converted values
            double[] retcolor = new double[3];

            // replace normed rgb values
            red = normedRGB[0];
            green = normedRGB[1];
            blue = normedRGB[2];

            double Vmin = Math.Min(red, Math.Min(green, blue));     // Min. value of RGB
            double Vmax = Math.Max(red, Math.Max(green, blue));     // Max. value of RGB
            double Cdelta = Vmax - Vmin;                            // Delta RGB value

            retcolor[2] = Vmax;

            if (Vmax == 0 || Cdelta == 0)
            {
                // Black or grey: no saturation, hue flagged as -1
                retcolor[1] = 0;
                retcolor[0] = -1;
                return retcolor;
            }

            retcolor[1] = Cdelta / Vmax;

            if (red == Vmax)
            {
                // Could be yellow, magenta, or red
                retcolor[0] = (green - blue) / Cdelta;
            }
            else if (green == Vmax)
            {
                // Could be cyan or yellow
                retcolor[0] = 2 + (blue - red) / Cdelta;
            }
            else
            {
                // Could be red or cyan
                retcolor[0] = 4 + (red - green) / Cdelta;
            }

            retcolor[0] *= 60;  // Converts hue to degrees
            if (retcolor[0] < 0)
                retcolor[0] += 360;           // Make degrees positive

            // Convert to [0,1]
            retcolor[0] /= 360;
            return retcolor;
        }

        /// <summary>
        /// Scans every pixel in the rectangle between the two corners, edges included, and reports
        /// the smallest and largest value of each colour coordinate as text. It also moves
        /// _currentRect onto that rectangle. If img is null it returns an empty string and leaves
        /// the rectangle unchanged.
        /// </summary>
        string updateLimits(Image img, int startX, int startY, int endX, int endY)
        {
            if (img == null)
                return "";
            if (endX < startX)
            {
                // swap startX and endX
                startX += endX;
                // Swaps without a temporary. For example, startX 10 and endX 4 give startX 14,
                // then endX 14-4=10, then startX 14-10=4.
                endX = startX - endX;
                startX -= endX;
            }
            if (endY < startY)
            {
                // swap startY and endY
                startY += endY;
                endY = startY - endY;
                startY -= endY;
            }
            Bitmap bmp = img as Bitmap;

            // This flag is fixed at false, so every pixel goes through RGB2HSV.
            bool normedRGB = false;
            // Set initial min/max to similar extremes, 
            // which will get updated in first iteration
            double minH = 1.0;
            // Each minimum starts at 1 and each maximum at 0. Hue, saturation and value results
            // lie in 0..1 (hue is -1 for black and grey), so the first pixel replaces these start
            // values.
            double maxH = 0.0;
            double minS = 1.0;
            double maxS = 0.0;
            double minV = 1.0;
            double maxV = 0.0;
            // Both bounds are inclusive, so a rectangle from 0 to 3 scans 4 columns.
            for (int i = startY; i <= endY; i++)
            {
                for (int j = startX; j <= endX; j++)
                {
                    Color color = bmp.GetPixel(j, i);

                    double[] color_coord;
                    if (normedRGB)
                        color_coord = RGB2NormRGB(color.R, color.G, color.B);
                    else
                        color_coord = RGB2HSV(color.R, color.G, color.B);

                    // H
                    if (color_coord[0] > maxH)
                    {
                        maxH = color_coord[0];
                    }
                    if (color_coord[0] < minH)
                    {
                        minH = color_coord[0];
                    }
                    // S
                    if (color_coord[1] > maxS)
                    {
                        maxS = color_coord[1];
                    }
                    if (color_coord[1] < minS)
                    {
                        minS = color_coord[1];
                    }
                    // V
                    if (color_coord[2] > maxV)
                    {
                        maxV = color_coord[2];
                    }
                    if (color_coord[2] < minV)
                    {
                        minV = color_coord[2];
                    }
                }
            }

            // Update selection rectangle
            _currentRect.X = startX;
            _currentRect.Y = startY;
            // Width and height are end minus start, one less than the number of pixels scanned,
            // which matches how DrawRectangle draws an outline that reaches the end coordinate.
            _currentRect.Width = endX - startX;
            _currentRect.Height = endY - startY;

            // The labels R, G and B carry the first, second and third coordinate ranges, here hue,
            // saturation and value, each to two decimals.
            return "(min, max) R: (" + minH.ToString("F2") + "," + maxH.ToString("F2") + ")"
                + " G: (" + minS.ToString("F2") + "," + maxS.ToString("F2") + ")"
                + " B: (" + minV.ToString("F2") + "," + maxV.ToString("F2") + ")";
        }

        /// <summary>
        /// measY is the object's height in pixels and meanY is the row of its centre, both in a
        /// 240-row image. The result is in the same unit as objHeight.
        /// </summary>
        double getDistance(double measY, double meanY)
        {
            //calculates the distance of an object from the image height and position relative to the center of the picture
            double objHeight = .2413; //in meters, 9.5 inches
            double camAngle = 0.7175415074091607; // in radians
            int imageHeight = SimpleVisionState.ImageHeight;
            // This is pinhole scaling: half of camAngle sets how far the image reaches per unit of
            // distance. Example: measY 60 gives tan(0.3588), about 0.375, so
            // 240*0.2413/(2*60*0.375) is about 1.29. A measY of zero divides by zero and gives
            // infinity, and an upward drag makes it negative.
            double distance = imageHeight * objHeight / (2 * measY * Math.Tan(camAngle / 2));

            //distance from the location straight above the obj on the ground
            double distToGlobalCoord = Math.Sqrt(distance * distance + Math.Pow(((meanY - imageHeight / 2) / imageHeight * 2 * distance * Math.Tan(camAngle / 2)), 2));

            // The second term converts the centre row's offset from row 120 into the same unit at
            // that distance, and the two are combined as a hypotenuse. When meanY is 120 the
            // result equals distance, and squaring makes the result positive even when distance is
            // negative.
            return distToGlobalCoord;
        }

        /// <summary>
        /// While dragging, the handler updates the sampling radius and the selection rectangle
        /// between the press point and the mouse, and writes the distance for the current drag
        /// height into button6's text. It then invalidates the box so Paint runs again.
        /// </summary>
        void picCamera_MouseMove(object sender, MouseEventArgs e)
        {
            if (_capturing)
            {
                int dx = e.X - _center.X;
                int dy = e.Y - _center.Y;
                _radius = (int)Math.Round(Math.Sqrt(dx * dx + dy * dy));
                _currentRect = new Rectangle(Math.Min(e.X, _center.X), Math.Min(e.Y, _center.Y), Math.Abs(dx), Math.Abs(dy));

                double measY = e.Y - _center.Y;
                // Both operands are ints, so the halving truncates before the value becomes
                // double; 101 and 50 give 75, not 75.5.
                double meanY = (e.Y + _center.Y) / 2;
                button6.Text = getDistance(measY, meanY).ToString();
                
                picCamera.Invalidate();
            }
        }

        /// <summary>
        /// Finishes the drag with the release point's radius and sets _ready so the rectangle stays
        /// drawn and sampling is permitted.
        /// </summary>
        void picCamera_MouseUp(object sender, MouseEventArgs e)
        {
            if (_capturing)
            {
                int dx = e.X - _center.X;
                int dy = e.Y - _center.Y;
                _radius = (int)Math.Round(Math.Sqrt(dx * dx + dy * dy));

                _capturing = false;
                _ready = true;
                picCamera.Invalidate();
            }
        }

        /// <summary>
        /// Draws _currentRect, which changes on mouse down, while dragging and in updateLimits.
        /// </summary>
        void picCamera_Paint(object sender, PaintEventArgs e)
        {
            if (_capturing || _ready)
            {
                e.Graphics.DrawRectangle(Pens.Black, _currentRect);
            }
        }

        // Creates a rectangle for the current room
        private Rectangle drawRoom()
        {
            // Scales room width and depth by WorldToImage, 100 pixels per map unit; a 3 by 2 room
            // fills the 300x200 map box exactly. A missing room gives an empty rectangle, and
            // filling it draws nothing.
            if (Map.RoomState == null)
                return new Rectangle(0, 0, 0, 0);
            return new Rectangle(0, 0, (int)(Map.RoomState.width * WorldToImage), (int)(Map.RoomState.depth * WorldToImage));
        }

        // Creates a rectangle for current goal location
        private Rectangle drawGoal()
        {
            // The goal is a fixed 10x10 pixel square whose top-left corner, not its centre, is the
            // scaled goal point.
            if (Map.GoalState == null)
                return new Rectangle(0, 0, 0, 0);
            return new Rectangle((int)(Map.GoalState.x * WorldToImage), (int)(Map.GoalState.y * WorldToImage), 10, 10);
        }

        // Creates rectangles for all markers
        private List<Rectangle> drawMarkers()
        {
            // Each marker's side of the room is chosen by which coordinate sits on the room edge,
            // with 3 and 2 as the far edges. Markers on the x edges get a 10x30 bar centred on y,
            // and those on the y edges a 30x10 bar centred on x. The far-edge bars are shifted 10
            // pixels inward so they stay inside the room; a marker on no edge adds an empty
            // rectangle, so the nth rectangle stays the nth marker's.
            List<Rectangle> marksRects = new List<Rectangle>();
            foreach (WorldMap.Proxy.Marker mark in Map.MarkerState)
            {
                // bottom side
                if (mark.pos.x == 0)
                    marksRects.Add(new Rectangle((int)(mark.pos.x * WorldToImage), (int)(mark.pos.y * WorldToImage) - 15, 10, 30));
                // right side
                else if (mark.pos.x == 3)
                    marksRects.Add(new Rectangle((int)(mark.pos.x * WorldToImage) - 10, (int)(mark.pos.y * WorldToImage) - 15, 10, 30));
                // left side
                else if (mark.pos.y == 0)
                    marksRects.Add(new Rectangle((int)(mark.pos.x * WorldToImage) - 15, (int)(mark.pos.y * WorldToImage), 30, 10));
                // top side
                else if (mark.pos.y == 2)
                    marksRects.Add(new Rectangle((int)(mark.pos.x * WorldToImage) - 15, (int)(mark.pos.y * WorldToImage) - 10, 30, 10));
                else
                    marksRects.Add(Rectangle.Empty);

            }
            return marksRects;
        }

        // Create rectangles for all robots
        private List<ColorRect> drawRobots()
        {
            // Returns an empty list when no locations are set, so the paint loop then draws no
            // robots.
            List<ColorRect> crs = new List<ColorRect>();
            if (RobotLocations == null)
                return crs;

            Rectangle robotRect;

            foreach (Localize.Heat loc in RobotLocations)
            {
                // loc.l is used directly as pixel coordinates, unlike the room, goal and markers,
                // which are scaled by WorldToImage; the 5x5 square starts 2 pixels up and left so
                // it is centred on the point. colorval 0 to 5 runs from white to dark red, and any
                // other value draws black.
                robotRect = new Rectangle((int)(loc.l.x - 2), (int)(loc.l.y - 2), 5, 5);
                switch (loc.colorval)
                {
                    case 0:
                        crs.Add(new ColorRect(robotRect, Color.White));
                        break;
                    case 1:
                        crs.Add(new ColorRect(robotRect, Color.Yellow));
                        break;
                    case 2:
                        crs.Add(new ColorRect(robotRect, Color.Orange));
                        break;
                    case 3:
                        crs.Add(new ColorRect(robotRect, Color.OrangeRed));
                        break;
                    case 4:
                        crs.Add(new ColorRect(robotRect, Color.Red));
                        break;
                    case 5:
                        crs.Add(new ColorRect(robotRect, Color.DarkRed));
                        break;
                    default:
                        crs.Add(new ColorRect(robotRect, Color.Black));
                        break;
                }
            }
            return crs;
        }

        // Paints the map based on the positions returned from the Draw functions
        void picMap_Paint(object sender, PaintEventArgs e)
        {
            // Paints in layers: room, then robot squares, then goal, then markers, so later layers
            // cover earlier ones. Nothing is drawn until Map has been set.
            if (Map == null)
                return;

            SolidBrush roomColor = new SolidBrush(Color.White);
            Rectangle roomRect = drawRoom();
            e.Graphics.FillRectangle(roomColor, roomRect);
            roomColor.Dispose();

            SolidBrush goalColor = new SolidBrush(Color.Chocolate);

            List<ColorRect> robots = drawRobots();
            SolidBrush robotColor = new SolidBrush(Color.Orange);
            int count = 0;
            foreach (ColorRect cr in robots)
            {
                robotColor.Dispose();
                robotColor = new SolidBrush(cr.color);
                count++;
                e.Graphics.FillRectangle(robotColor, cr.rect);

            }
            robotColor.Dispose();
            
            Rectangle goalRect = drawGoal();
            e.Graphics.FillRectangle(goalColor, goalRect);
            goalColor.Dispose();

            List<Rectangle> markerRects = drawMarkers();
            count = 0;
            SolidBrush markerColor;
            foreach (Rectangle markerRect in markerRects)
            {
                // The nth rectangle takes the nth marker's colour; drawMarkers gives each marker
                // exactly one rectangle.
                markerColor = new SolidBrush(Map.MarkerState[count].color);
                count++;
                e.Graphics.FillRectangle(markerColor, markerRect);
                markerColor.Dispose();
            }

        }


        // calculate color limits of the selected object
        private void button1_Click (object sender, EventArgs e)
        {
            // Check for error:
            if (_radius == 0 || !_ready)
            {
                return;
            }
            

            // Get image to sample:
            Bitmap bmp = picCamera.Image as Bitmap;
            // Samples the pixels that lie inside the circle of _radius around the press point. For
            // each channel it derives a range from the mean plus or minus one more than the
            // standard deviation. Drags that were not finished or that have zero radius return
            // before sampling.
            if (bmp == null)
            {
                return;
            }
            int numSquare = 0;
            int sumRed = 0;
            int sumGreen = 0;
            int sumBlue = 0;


            // Handle circular projection of pixels:
            int[] projRed = new int[256];
            int[] projGreen = new int[256];
            int[] projBlue = new int[256];

            // Rows and columns outside the bitmap are skipped, so a circle near the edge samples
            // only the pixels that lie within the image.
            for (int y = _center.Y - _radius; y <= _center.Y + _radius; y++)
            {
                if (y < 0 || y >= bmp.Height)
                    continue;
                for (int x = _center.X - _radius; x <= _center.X + _radius; x++)
                {
                    if (x < 0 || x >= bmp.Width)
                        continue;
                    int dx = (_center.X - x);
                    int dy = (_center.Y - y);
                    if (dx * dx + dy * dy > _radius * _radius)
                        continue;

                    Color pixel = bmp.GetPixel(x, y);

                    numSquare++;

                    sumRed += pixel.R;
                    sumGreen += pixel.G;
                    sumBlue += pixel.B;
                    // Each channel keeps a 256-bin histogram, one bin per byte value, which
                    // CalculateDeviation reads.
                    projRed[pixel.R]++;
                    projGreen[pixel.G]++;
                    projBlue[pixel.B]++;
                }
            }


            double meanRed = (double)sumRed / numSquare;
            double meanGreen = (double)sumGreen / numSquare;
            double meanBlue = (double)sumBlue / numSquare;

            double devRed = 1 + CalculateDeviation(meanRed, projRed);
            double devGreen = 1 + CalculateDeviation(meanGreen, projGreen);
            double devBlue = 1 + CalculateDeviation(meanBlue, projBlue);

            // Example: a patch where red is always 200 has deviation 0, so devRed is 1 and the red
            // range is 199 to 201.
            int redMinValue = (int)Math.Round(meanRed - devRed);
            int redMaxValue = (int)Math.Round(meanRed + devRed);
            int greenMinValue = (int)Math.Round(meanGreen - devGreen);
            int greenMaxValue = (int)Math.Round(meanGreen + devGreen);
            int blueMinValue = (int)Math.Round(meanBlue - devBlue);
            int blueMaxValue = (int)Math.Round(meanBlue + devBlue);
        }

        // calculate the standard deviation of projection
        static double CalculateDeviation(double mean, int[] projection)
        {
            // Computes the population standard deviation from a histogram. For example, two
            // samples at 10 and two at 20 with mean 15 give 4*25/4 = 25, so the result is 5.
            int samples = 0;
            double sigmaSquared = 0;
            for (int i = 0; i < projection.Length; i++)
            {
                if (projection[i] > 0)
                {
                    double dx = i - mean;
                    sigmaSquared += dx * dx * projection[i];
                    samples += projection[i];
                }
            }
            // An empty histogram returns 0, so the widening in button1_Click falls back to exactly
            // 1.
            if (samples == 0)
            {
                return 0;
            }

            return Math.Sqrt(sigmaSquared / samples);
        }




        #region Overrides

        /// <summary>
        /// Runs base.OnClosed first, then posts a drop request on the port given to the
        /// constructor.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // drop the service so the host process can exit
            _mainPort.Post(new Microsoft.Dss.ServiceModel.Dssp.DsspDefaultDrop());
        }
        #endregion

        private void picMap_MouseClick(object sender, MouseEventArgs e)
        {
            // Refreshes the whole form, including picMap. In this form this is what makes newly
            // set Map and RobotLocations data appear.
            Refresh();
        }

        private void picMap_MouseMove(object sender, MouseEventArgs e)
        {
            Refresh();
        }

        
        
        
    }
}
