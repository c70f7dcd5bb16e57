/*
 * A fixed-size control for one character code. The upper picture box shows the glyph cut from the
 * shared character-set bitmap for the chosen computer, and the lower one shows the editable 8x8
 * version with an ink and paper colour per line. The state is the eight-byte pixel, ink and paper
 * arrays plus the description; every mutator changes them and then calls DrawUDG, which repaints
 * the lower bitmap from them. Clicks, double clicks and menu items mostly raise CharacterSelected
 * with the code and a command rather than acting themselves. Set CharacterCode to load a code's
 * defaults; ChangeCharacterCode only moves the glyph source.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CharacterEntryNS
{
	/// <summary>
	/// This is the main character control that displays the UDG bitmap, the 
	/// character bitmap, and the character description. The size of the control
	/// should be 22x42.
	/// </summary>
	public class CharacterEntry : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		// According to the Windows implementation the design width and height
		// are 20x40 but this gets shrunk by two pixels on the right and below
		private const int DesignWidth		= 22;
		private const int DesignHeight		= 42;
		private const byte Black			= 0;
		private const byte BrightWhite		= 15;
		const int numberOfLines			    = 8;
		const int numberOfPixelsPerLine		= 8;
		/// <summary>
		/// Clipboard format name under which tsmiCopy_Click stores the 24-byte block of pixel, ink
		/// and paper data.
		/// </summary>
		const string clipboardFormat		= "ChromaProgramEnhancementDesignerCharacter";
		/// <summary>
		/// One byte per line, with bit 7 as the leftmost pixel and 1 meaning ink. The ink and paper
		/// arrays hold a colour number per line, which GetColour turns into RGB.
		/// </summary>
		private byte[] pixelData_			= new byte[numberOfLines];
		private byte[] inkData_				= new byte[numberOfLines];
		private byte[] paperData_			= new byte[numberOfLines];
		private System.Windows.Forms.PictureBox pbxUDG;
		private System.Windows.Forms.PictureBox pbxCharacter;
		/// <summary>
		/// Top-left corner of the current glyph in the character-set bitmap. That bitmap holds each
		/// glyph at double size, so every glyph pixel is a 2x2 block.
		/// </summary>
		private int bitmapCharacterX_;
		private int bitmapCharacterY_;
		/// <summary>
		/// Width and height of one glyph in the set bitmap: 16, which is the 18-pixel picture box
		/// less its two border pixels.
		/// </summary>
		private int bitmapCharacterSize_;
		private bool showColours_			= true;
		private System.Drawing.Bitmap bitmapUDG_;
		private System.Drawing.Bitmap bitmapCharacter_;
		private int characterCode_;
		private bool selected_;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripSinclairCharacter;
		private System.Windows.Forms.ToolStripMenuItem tsmiCopy;
		private System.Windows.Forms.ToolStripMenuItem tsmiReset;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripDefinedCharacter;
		private System.Windows.Forms.ToolStripMenuItem tsmiCreateInvertedCharacters;
		private System.Windows.Forms.ToolStripMenuItem tsmiRestoreToDefaultCharacter;
		private System.Windows.Forms.ToolStripMenuItem tsmiRestoreToDefaultDescription;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private ComputerType computerType_;
		private string description_;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.pbxCharacter = new System.Windows.Forms.PictureBox();
			this.contextMenuStripSinclairCharacter = new System.Windows.Forms.ContextMenuStrip();
			this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiReset = new System.Windows.Forms.ToolStripMenuItem();
			this.pbxUDG = new System.Windows.Forms.PictureBox();
			this.contextMenuStripDefinedCharacter = new System.Windows.Forms.ContextMenuStrip();
			this.tsmiRestoreToDefaultCharacter = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRestoreToDefaultDescription = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiCreateInvertedCharacters = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.pbxCharacter)).BeginInit();
			this.contextMenuStripSinclairCharacter.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbxUDG)).BeginInit();
			this.contextMenuStripDefinedCharacter.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbxCharacter
			// 
			this.pbxCharacter.ContextMenuStrip = this.contextMenuStripSinclairCharacter;
			this.pbxCharacter.Location = new System.Drawing.Point(2, 2);
			this.pbxCharacter.Margin = new System.Windows.Forms.Padding(0);
			this.pbxCharacter.Name = "pbxCharacter";
			this.pbxCharacter.Size = new System.Drawing.Size(18, 18);
			this.pbxCharacter.TabIndex = 4;
			this.pbxCharacter.TabStop = false;
			this.pbxCharacter.Click += new System.EventHandler(this.pbxCharacter_Click);
			this.pbxCharacter.DoubleClick += new System.EventHandler(this.pbxUDG_DoubleClick);
			// 
			// contextMenuStripSinclairCharacter
			// 
			this.contextMenuStripSinclairCharacter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiCopy,
            this.tsmiReset});
			this.contextMenuStripSinclairCharacter.Name = "ContextMenu";
			this.contextMenuStripSinclairCharacter.Size = new System.Drawing.Size(230, 48);
			// 
			// tsmiCopy
			// 
			this.tsmiCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsmiCopy.Name = "tsmiCopy";
			this.tsmiCopy.Size = new System.Drawing.Size(229, 22);
			this.tsmiCopy.Text = "Copy To Clipboard";
			this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
			// 
			// tsmiReset
			// 
			this.tsmiReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsmiReset.Name = "tsmiReset";
			this.tsmiReset.Size = new System.Drawing.Size(229, 22);
			this.tsmiReset.Text = "Copy To Redefined Character";
			this.tsmiReset.Click += new System.EventHandler(this.tsmiReset_Click);
			// 
			// pbxUDG
			// 
			this.pbxUDG.ContextMenuStrip = this.contextMenuStripDefinedCharacter;
			this.pbxUDG.Location = new System.Drawing.Point(2, 22);
			this.pbxUDG.Margin = new System.Windows.Forms.Padding(0);
			this.pbxUDG.Name = "pbxUDG";
			this.pbxUDG.Size = new System.Drawing.Size(18, 18);
			this.pbxUDG.TabIndex = 3;
			this.pbxUDG.TabStop = false;
			this.pbxUDG.Click += new System.EventHandler(this.pbxUDG_Click);
			this.pbxUDG.DoubleClick += new System.EventHandler(this.pbxUDG_DoubleClick);
			// 
			// contextMenuStripDefinedCharacter
			// 
			this.contextMenuStripDefinedCharacter.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRestoreToDefaultCharacter,
            this.tsmiRestoreToDefaultDescription,
            this.toolStripSeparator1,
            this.tsmiCreateInvertedCharacters});
			this.contextMenuStripDefinedCharacter.Name = "contextMenuStripDefinedCharacter";
			this.contextMenuStripDefinedCharacter.Size = new System.Drawing.Size(235, 76);
			this.contextMenuStripDefinedCharacter.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripDefinedCharacter_Opening);
			// 
			// tsmiRestoreToDefaultCharacter
			// 
			this.tsmiRestoreToDefaultCharacter.Name = "tsmiRestoreToDefaultCharacter";
			this.tsmiRestoreToDefaultCharacter.Size = new System.Drawing.Size(234, 22);
			this.tsmiRestoreToDefaultCharacter.Text = "Restore To Default Character";
			this.tsmiRestoreToDefaultCharacter.Click += new System.EventHandler(this.tsmiReset_Click);
			// 
			// tsmiRestoreToDefaultDescription
			// 
			this.tsmiRestoreToDefaultDescription.Name = "tsmiRestoreToDefaultDescription";
			this.tsmiRestoreToDefaultDescription.Size = new System.Drawing.Size(234, 22);
			this.tsmiRestoreToDefaultDescription.Text = "Restore To Default Description";
			this.tsmiRestoreToDefaultDescription.Click += new System.EventHandler(this.tsmiRestoreDefaultDescription_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(231, 6);
			// 
			// tsmiCreateInvertedCharacters
			// 
			this.tsmiCreateInvertedCharacters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsmiCreateInvertedCharacters.Name = "tsmiCreateInvertedCharacters";
			this.tsmiCreateInvertedCharacters.Size = new System.Drawing.Size(234, 22);
			this.tsmiCreateInvertedCharacters.Text = "Create Inverted Characters";
			this.tsmiCreateInvertedCharacters.Click += new System.EventHandler(this.tsmiCreateInvertedCharacters_Click);
			// 
			// CharacterEntry
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.pbxCharacter);
			this.Controls.Add(this.pbxUDG);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "CharacterEntry";
			this.Size = new System.Drawing.Size(22, 42);
			this.Click += new System.EventHandler(this.CharacterEntry_Click);
			this.DoubleClick += new System.EventHandler(this.pbxUDG_DoubleClick);
			((System.ComponentModel.ISupportInitialize)(this.pbxCharacter)).EndInit();
			this.contextMenuStripSinclairCharacter.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pbxUDG)).EndInit();
			this.contextMenuStripDefinedCharacter.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Chooses both the character-set bitmap and the default description table.
		/// </summary>
		public enum ComputerType
		{
			ZX80,
			ZX81
		}
		public event SelectionEventHandler CharacterSelected;
		/// <summary>
		/// Handlers receive a SelectionEventArgs holding the character code and a command:
		/// Selected, Modified or CreateInvertedCharacters.
		/// </summary>
		public delegate void SelectionEventHandler(SelectionEventArgs eventArgs);
		public CharacterEntry()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The bitmaps take their size from the picture boxes, so InitializeComponent must run
			// first. The boxes display these bitmaps, and DrawUDG and DrawCharacter draw into them
			// in place.
			bitmapUDG_ = new Bitmap(pbxUDG.Width, pbxUDG.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			bitmapCharacter_ = new Bitmap(pbxCharacter.Width, pbxCharacter.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			computerType_ = ComputerType.ZX81;
			characterCode_ = 0;
			Selected = false;
			showColours_ = true;
			selected_ = false;
			bitmapCharacterX_ = 0;
			bitmapCharacterY_ = 0;
			// 18 - 2 = 16. This must be set before any code is assigned, because the offsets are
			// multiples of it.
			bitmapCharacterSize_ = bitmapCharacter_.Width - 2;
			LoadDefaultCharacterData();
			pbxUDG.Image = bitmapUDG_;
			pbxCharacter.Image = bitmapCharacter_;
		}
		/// <summary>
		/// Builds the description from a compact table. '~' becomes "Inverse ", and single symbols
		/// become words such as Black, White, Left, Right, Top, Bottom and Chequerboard, so "~A"
		/// reads "Inverse A". The result is split on '|' into one entry per code.
		/// </summary>
		private string GetDefaultDescription()
		{
			string defaultColourDescriptionZX80 = "Space|Quote|{ @|& @|^ { @|^ } @|& { @|& } @|& { @, ^ } @|#|^ ', & #|^ #, & '|Pound|$|:|?|(|)|-|+|*|/|=|Greater-Than|Less-Than|;|,|.|0|1|2|3|4|5|6|7|8|9|A|B|C|D|E|F|G|H|I|J|K|L|M|N|O|P|Q|R|S|T|U|V|W|X|Y|Z|~Space|~Quote|} @|^ @|^ { '|^ } '|& { '|& } '|^ { @, & } @|~#|^ @, & ~#|^ ~#, & @|~Pound|~$|~:|~?|~(|~)|~-|~+|~*|~/|~=|~Greater-Than|~Less-Than|~;|~,|~.|~0|~1|~2|~3|~4|~5|~6|~7|~8|~9|~A|~B|~C|~D|~E|~F|~G|~H|~I|~J|~K|~L|~M|~N|~O|~P|~Q|~R|~S|~T|~U|~V|~W|~X|~Y|~Z";
			string defaultColourDescriptionZX81 = "Space|^ { @|^ } @|^ @|& { @|{ @|& { @, ^ } @|& } '|#|^ ', & #|^ #, & '|Quote|Pound|$|:|?|(|)|Greater-Than|Less-Than|=|+|-|*|/|;|,|.|0|1|2|3|4|5|6|7|8|9|A|B|C|D|E|F|G|H|I|J|K|L|M|N|O|P|Q|R|S|T|U|V|W|X|Y|Z|~Space|^ { '|^ } '|& @|& { '|} @|^ { @, & } @|& } @|~#|^ @, & ~#|^ ~#, & @|~Quote|~Pound|~$|~:|~?|~(|~)|~Greater-Than|~Less-Than|~=|~+|~-|~*|~/|~;|~,|~.|~0|~1|~2|~3|~4|~5|~6|~7|~8|~9|~A|~B|~C|~D|~E|~F|~G|~H|~I|~J|~K|~L|~M|~N|~O|~P|~Q|~R|~S|~T|~U|~V|~W|~X|~Y|~Z";

			string s;
			if(computerType_==ComputerType.ZX80)
				s=defaultColourDescriptionZX80;
			else
				s=defaultColourDescriptionZX81;
			s = s.Replace("~","Inverse ");
			s = s.Replace("@","Black");
			s = s.Replace("'","White");
			s = s.Replace("{","Left");
			s = s.Replace("}","Right");
			s = s.Replace("#","Chequerboard");
			s = s.Replace("^","Top");
			s = s.Replace("&","Bottom");
			string[] descriptions;
			descriptions = s.Split('|');
			
			// Codes below 64 index directly, and higher codes are moved down by 64, so code 130
			// reads entry 66. '|' is the separator here, and ShowInputDialog turns any '|' a user
			// types into '+'.
			int index= characterCode_ < 64 ? characterCode_ : characterCode_ - 64;
			return descriptions[index];
		}
		public void Redraw()
		{
			DrawUDG();
		}
		public ComputerType Computer
		{
			get
			{
				return computerType_;
			}
			set
			{
				computerType_ = value;
				// Only the glyph is redrawn. The pixel data and description are not reloaded, so
				// PixelsChanged then compares against the newly chosen set.
				DrawCharacter();
			}
		}
		Bitmap GetCharacterSetBitmap()
		{
			Bitmap characterSetBitmap;
			if(computerType_==ComputerType.ZX80)
				characterSetBitmap = CharacterSet.ZX80CharacterSet;
			else
				characterSetBitmap = CharacterSet.ZX81CharacterSet;
			return characterSetBitmap;
		}
		private void LoadDefaultCharacterData()
		{
			// Overwrites pixels, colours and description with the defaults for the current offsets
			// and computer, without drawing.
			pixelData_ = GetDefaultPixelData();
			inkData_ = GetDefaultInkData();
			paperData_ = GetDefaultPaperData();
			description_ = GetDefaultDescription();
		}
		/// <summary>
		/// Samples the top-left pixel of each 2x2 block and treats exact black as ink. Shifting
		/// left before adding puts the first pixel at bit 7, so a line of one black pixel then
		/// seven white gives 0x80.
		/// </summary>
		private byte[] GetDefaultPixelData()
		{
			byte[] defaultPixelData = new byte[numberOfLines];
			Bitmap bitmapSet = GetCharacterSetBitmap();
			for(int line=0;line<numberOfLines;line++)
			{
				int bitValue = 0;
				for(int pixel=0;pixel<numberOfPixelsPerLine;pixel++)
				{
					Color c = bitmapSet.GetPixel(bitmapCharacterX_+pixel*2, bitmapCharacterY_+line*2);
					bool isInk = (c.ToArgb()==Color.Black.ToArgb());
					bitValue = bitValue<<1;
					bitValue += (isInk) ? 1 : 0;
				}
				defaultPixelData[line] = (byte)bitValue;
			}
			return defaultPixelData;
		}
		/// <summary>
		/// The default colours are ink 0 on paper 15, which GetColour maps to black on bright
		/// white.
		/// </summary>
		private byte[] GetDefaultInkData()
		{
			byte[] defaultInkData = new byte[numberOfLines];
			for(int i=0; i<numberOfLines; i++)
				defaultInkData[i] = Black;
			return defaultInkData;
		}
		private byte[] GetDefaultPaperData()
		{
			byte[] defaultPaperData = new byte[numberOfLines];
			for(int i=0; i<numberOfLines; i++)
				defaultPaperData[i] = BrightWhite;
			return defaultPaperData;
		}
		public string Description
		{
			get
			{
				return description_;
			}
			set
			{
				description_ = value;
				DrawUDG();
			}
		}
		/// <summary>
		/// Re-reads the set bitmap on every call and is true as soon as any line differs from the
		/// default glyph.
		/// </summary>
		public bool PixelsChanged
		{
			get
			{
				bool changed = false;
				byte[] defaultPixelData = GetDefaultPixelData();
				for(int i=0; i<numberOfLines; i++)
				{
					if(defaultPixelData[i]!=pixelData_[i])
					{
						changed = true;
						break;
					}
				}
				return changed;
			}
		}
		public bool ColoursChanged
		{
			get
			{
				bool changed = false;
				byte[] defaultInkData = GetDefaultInkData();
				byte[] defaultPaperData = GetDefaultPaperData();
				for(int i=0; i<numberOfLines; i++)
				{
					if(defaultInkData [i]!=inkData_[i] || 
						defaultPaperData[i]!=paperData_[i] )
					{
						changed = true;
						break;
					}
				}
				return changed;
			}
		}
		public void ResetToDefaultDescription()
		{
			description_ = GetDefaultDescription();
			DrawUDG();
		}
		/// <summary>
		/// Replaces the arrays rather than writing into them. Arrays obtained earlier from
		/// PixelData, InkData or PaperData therefore stop reflecting this character.
		/// </summary>
		public void ResetToDefaultCharacter()
		{
			pixelData_  = GetDefaultPixelData();
			inkData_    = GetDefaultInkData();
			paperData_  = GetDefaultPaperData();
			description_= GetDefaultDescription();
			DrawUDG();
		}
		public void ResetToDefaultPixels()
		{
			pixelData_  = GetDefaultPixelData();
			DrawUDG();
		}
		public void ResetToDefaultColours()
		{
			inkData_    = GetDefaultInkData();
			paperData_  = GetDefaultPaperData();
			DrawUDG();
		}
		public void InvertPixels()
		{
			for(int i=0;i<numberOfLines;i++)
			{
				// 255 minus a byte flips all eight bits, so 0x81 becomes 0x7E.
				pixelData_[i] = (byte)(255-pixelData_[i]);
			}
			DrawUDG();
		}
		public void SwapColours()
		{
			for(int i=0;i<numberOfLines;i++)
			{
				byte b = paperData_[i];
				paperData_[i] = inkData_[i];
				inkData_[i] = b;
			}
			DrawUDG();
		}
		public bool ShowColours
		{
			get
			{
				return showColours_;
			}
			set
			{
				showColours_ = value;
				DrawUDG();
			}
		}
		/// <summary>
		/// Moves the glyph source and redraws both pictures but keeps the current pixels, colours
		/// and description. The CharacterCode setter does the same and also loads that code's
		/// defaults. For example, code 130 gives X = (130-128)*16 = 32 and Y = 16.
		/// </summary>
		public void ChangeCharacterCode(int characterCode)
		{
			characterCode_ = characterCode;
			if(characterCode_<64)	// for zx81
			{
				bitmapCharacterX_ = characterCode_*bitmapCharacterSize_;
				bitmapCharacterY_ = 0;
			}
			else
			{
				bitmapCharacterX_ = (characterCode_-128)*bitmapCharacterSize_;
				bitmapCharacterY_ = 16;
			}
			DrawCharacter();
			DrawUDG();
		}
		public int CharacterCode
		{
			get
			{
				return characterCode_;
			}
			set
			{
				// Uses the same offset rule as ChangeCharacterCode, so code 5 gives X 80 and Y 0.
				characterCode_ = value;
				if(characterCode_<64)	// for zx81
				{
					bitmapCharacterX_ = characterCode_*bitmapCharacterSize_;
					bitmapCharacterY_ = 0;
				}
				else
				{
					bitmapCharacterX_ = (characterCode_-128)*bitmapCharacterSize_;
					bitmapCharacterY_ = 16;
				}
				LoadDefaultCharacterData();
				DrawCharacter();
				DrawUDG();
			}
		}
		/// <summary>
		/// The getter hands out the live array, so edits made through it show only after the next
		/// redraw.
		/// </summary>
		public byte[] PixelData
		{
			get
			{
				return pixelData_;
			}
			set
			{
				// Copies into the existing eight-byte array. A longer value throws, and a shorter
				// one replaces only the leading lines.
				value.CopyTo(pixelData_,0);
				DrawUDG();
			}
		}
		public byte[] InkData
		{
			get
			{
				return inkData_;
			}
			set
			{
				value.CopyTo(inkData_,0);
				DrawUDG();
			}
		}
		public byte[] PaperData
		{
			get
			{
				return paperData_;
			}
			set
			{
				value.CopyTo(paperData_,0);
				DrawUDG();
			}
		}
		public bool MultiLineColours
		{
			get
			{
				bool isMulti = false;
				byte iData = inkData_[0];
				byte pData = paperData_[0];
				for(int i=1; i<numberOfLines; i++)
				{
					if(inkData_[i]!=iData || paperData_[i]!=pData)
					{
						isMulti = true;
						break;
					}
				}
				return isMulti;
			}
		}
		/// <summary>
		/// Fills the 18x18 bitmap black, then copies the 16x16 glyph to (1,1), leaving a one-pixel
		/// black frame.
		/// </summary>
		private void DrawCharacter()
		{
			Bitmap bSet = GetCharacterSetBitmap();
			Graphics g = Graphics.FromImage(bitmapCharacter_);
			System.Drawing.Brush b = new SolidBrush(Color.Black);
			g.FillRectangle(b,0,0,bitmapCharacter_.Width, bitmapCharacter_.Height);
			Rectangle sourceRectangle  = new Rectangle(bitmapCharacterX_, bitmapCharacterY_,bitmapCharacterSize_,bitmapCharacterSize_);
			g.DrawImage(bSet, 1, 1, sourceRectangle, GraphicsUnit.Pixel );
			b.Dispose();
			g.Dispose();
			pbxCharacter.Refresh();
		}
		private void DrawUDG()
		{
			Graphics g = Graphics.FromImage(bitmapUDG_);
			System.Drawing.Brush b = new SolidBrush(Color.Black);
			g.FillRectangle(b,0,0,pbxUDG.Width, pbxUDG.Height);
			for(int line=0;line<numberOfLines;line++)
			{
				// With colours hidden, every line is drawn as ink 0 on paper 15 without touching
				// the stored colours.
				byte iData = showColours_ ? inkData_[line] : Black;
				byte pData = showColours_ ? paperData_[line] : BrightWhite;
				System.Drawing.Brush inkBrush = new SolidBrush(GetColour(iData));
				System.Drawing.Brush paperBrush = new SolidBrush(GetColour(pData));
				int y = line*2+1;
				for(int pixel = 0; pixel<numberOfPixelsPerLine; pixel++)
				{
					int x = pixel*2+1;
					int testBit = (1<<(7-pixel));
					bool isInk = (pixelData_[line] & testBit)!=0;
					if(isInk)
						g.FillRectangle(inkBrush,x,y,2,2);
					else
						g.FillRectangle(paperBrush,x,y,2,2);
				}
				inkBrush.Dispose();
				paperBrush.Dispose();
			}
			b.Dispose();
			g.Dispose();
			pbxUDG.Refresh();
		}
		/// <summary>
		/// Bit 0 is blue, bit 1 red, bit 2 green and bit 3 bright. A set colour bit gives 170, or
		/// 255 with bright, so 2 gives (170,0,0), 15 gives white, and 8 stays black.
		/// </summary>
		private Color GetColour(int colourValue)
		{
			int b = colourValue & 1;
			int r = (colourValue & 2)>>1;
			int g = (colourValue & 4)>>2;
			int bright = (colourValue & 8)>>3;
			int red = r * (170+bright*85);
			int green = g * (170+bright*85);
			int blue = b * (170+bright*85);
			return Color.FromArgb(red, green, blue);
		}
		public bool Selected
		{
			get
			{
				return selected_;
			}
			set
			{
				// Refresh repaints the control, and OnPaintBackground draws or erases the red
				// frame according to this flag.
				selected_ = value;		
				if(value)
				{
					// Don't redraw characters unless they are selected (for now)
					DrawUDG();
				}
				this.Refresh();
            }
        }
        void NewSelection()
		{
			// Clicking an entry that is already selected raises nothing.
			bool doEvent = (!selected_);
			if(doEvent && CharacterSelected!=null)
			{
				SelectionEventArgs args = new SelectionEventArgs(characterCode_, SelectionEventArgs.CommandType.Selected);
				CharacterSelected(args);
			}
		}
		private void CharacterEntry_Click(object sender, System.EventArgs e)
		{
			NewSelection();
		}
		private void pbxCharacter_Click(object sender, System.EventArgs e)
		{
			NewSelection();
		}
		private void pbxUDG_Click(object sender, System.EventArgs e)
		{
			NewSelection();
		}
		protected override void SetBoundsCore(int x, int y, int width, int height, System.Windows.Forms.BoundsSpecified specified)
		{
			// We force the control to appear at this fixed size which is completely		
			// contained within a 20x40 bitmap eg 2..19 and 2..39	
			// when the control appears selected the border is displayed at (0,0) to		
			// (width-1,height-1) so is always visible	
			base.SetBoundsCore(x, y, DesignWidth,DesignHeight,specified);
		}		
		protected override void OnPaintBackground(PaintEventArgs e)		
		{		
			// This allows us to see the selection rectangle		
			base.OnPaintBackground (e);		
			// DrawRectangle covers one pixel more than the given size, so Width-1 and Height-1
			// keep the frame on the outer edge inside the 22x42 bounds.
			Rectangle r = new Rectangle(0,0,Width-1,Height-1);		
			if(selected_)		
			{		
				e.Graphics.DrawRectangle(System.Drawing.Pens.Red, r);		
			}		
			else
			{
				// Redrawing in the background colour clears a red frame left from an earlier
				// selection.
				System.Drawing.Pen p = new Pen(BackColor);
				e.Graphics.DrawRectangle(p, r);
				p.Dispose();
			}
		}

		/// <summary>
		/// Handles double clicks on both picture boxes and on the control itself. The description
		/// changes only when Cancel is not chosen, and CharacterSelected then fires with Selected
		/// whether or not the entry was already selected. Nothing is redrawn.
		/// </summary>
		private void pbxUDG_DoubleClick(object sender, System.EventArgs e)
		{
			string inputText = (string)description_.Clone();
			System.Windows.Forms.DialogResult dr =ShowInputDialog(ref inputText);
			if(dr == System.Windows.Forms.DialogResult.Cancel)
				return;
			description_ = inputText;
			SelectionEventArgs args = new SelectionEventArgs(characterCode_, SelectionEventArgs.CommandType.Selected);
			if(CharacterSelected!=null)
				CharacterSelected(args);
		}
		/// <summary>
		/// Builds a bare modal form with the text box across the top, OK at x 190 and Cancel at x
		/// 270, and Enter and Escape press them. The text box contents are written back to input
		/// whatever the result, and the caller discards them on Cancel.
		/// </summary>
		private System.Windows.Forms.DialogResult ShowInputDialog(ref string input)
		{
			System.Drawing.Size size = new System.Drawing.Size(350,70);
			System.Windows.Forms.Form inputBox = new System.Windows.Forms.Form();
			inputBox.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			inputBox.ControlBox = false;
			inputBox.ClientSize = size;
			inputBox.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			inputBox.Text = "Character "+characterCode_.ToString()+" Description";
			System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
			textBox.Text = input;
			textBox.Size = new System.Drawing.Size(size.Width-10,23);
			textBox.Location = new System.Drawing.Point(5, 5);
			inputBox.Controls.Add(textBox);
			System.Windows.Forms.Button okButton = new System.Windows.Forms.Button();
			okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			okButton.Name = "okButton";
			okButton.Size = new System.Drawing.Size(75, 23);
			okButton.Text = "&OK";
			okButton.Location = new System.Drawing.Point(size.Width - 80-80, 39);
			inputBox.Controls.Add(okButton);
			System.Windows.Forms.Button cancelButton = new System.Windows.Forms.Button();
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new System.Drawing.Size(75, 23);
			cancelButton.Text = "&Cancel";
			cancelButton.Location = new System.Drawing.Point(size.Width - 80, 39);
			inputBox.Controls.Add(cancelButton);
			inputBox.AcceptButton = okButton;
			inputBox.CancelButton = cancelButton;
			System.Windows.Forms.DialogResult result = inputBox.ShowDialog();
			input = textBox.Text;
			input = input.Replace('|','+');
			inputBox.Dispose();
			return result;
		}

		/// <summary>
		/// Copies the default glyph of this code, not the edited one: bytes 0 to 7 hold pixels, 8
		/// to 15 ink and 16 to 23 paper.
		/// </summary>
		private void tsmiCopy_Click(object sender, System.EventArgs e)
		{
			byte[] pixelData = GetDefaultPixelData();
			byte[] inkData = GetDefaultInkData();
			byte[] paperData = GetDefaultPaperData();
			byte[] allData = new byte[24];
			pixelData.CopyTo(allData,0);
			inkData.CopyTo(allData,8);
			paperData.CopyTo(allData,16);
			System.Windows.Forms.Clipboard.SetData(clipboardFormat, allData);
		}

		/// <summary>
		/// Shared by "Copy To Redefined Character" and "Restore To Default Character". It changes
		/// nothing here and only raises Modified for the owner.
		/// </summary>
		private void tsmiReset_Click(object sender, System.EventArgs e)
		{
			if(CharacterSelected!=null)
			{
				SelectionEventArgs args = new SelectionEventArgs(characterCode_, SelectionEventArgs.CommandType.Modified);
				CharacterSelected(args);
			}
		}

		private void tsmiCreateInvertedCharacters_Click(object sender, System.EventArgs e)
		{
			if(CharacterSelected!=null)
			{
				SelectionEventArgs args = new SelectionEventArgs(characterCode_, SelectionEventArgs.CommandType.CreateInvertedCharacters);
				CharacterSelected(args);
			}
		}

		private void contextMenuStripDefinedCharacter_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The label follows which half the code lies in: codes below 64 offer inverted copies,
			// and higher codes offer non-inverted ones.
			tsmiCreateInvertedCharacters.Text = characterCode_ < 64 ? "Create Inverted Characters" : "Create Non-Inverted Characters";
		}

		/// <summary>
		/// Unlike ResetToDefaultDescription, this raises CharacterSelected with Selected and does
		/// not redraw.
		/// </summary>
		private void tsmiRestoreDefaultDescription_Click(object sender, System.EventArgs e)
		{
			description_ = GetDefaultDescription();
			SelectionEventArgs args = new SelectionEventArgs(characterCode_, SelectionEventArgs.CommandType.Selected);
			if(CharacterSelected!=null)
				CharacterSelected(args);
		}

	}
}
