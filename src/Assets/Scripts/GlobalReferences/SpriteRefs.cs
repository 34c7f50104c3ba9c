/*
 * Holds Inspector-assigned sprite references for board pieces, fish, portals and UI, and answers
 * two kinds of question about them. The *OfColor methods map a ColorType to the colored variant of
 * a prismatic, countdown, barnacle or octopus sprite, falling back to the red variant. The Is*
 * methods classify a sprite by comparing it against fixed sets of these fields, so a sprite counts
 * only if it is the very object stored here.
 */
using UnityEngine;

public class SpriteRefs : MonoBehaviour
{
	/// <summary>
	/// Header attributes only group fields in the Inspector; they play no part in any lookup below.
	/// </summary>
	[Header ("Basic Shells")]
	public Sprite Red;      
	public Sprite Orange;      
	public Sprite Yellow;     
	public Sprite Green;      
	public Sprite Blue;       
	public Sprite Purple;      
	/// <summary>
	/// No *OfColor method ever returns Wild; among the methods here only IsMatchableSprite refers
	/// to it.
	/// </summary>
	public Sprite Wild;

	[Header ("Prismatic Shells")]
	public Sprite PrismaticRed;      
	public Sprite PrismaticOrange;      
	public Sprite PrismaticYellow;     
	public Sprite PrismaticGreen;      
	public Sprite PrismaticBlue;       
	public Sprite PrismaticPurple;      
	public Sprite PrismaticWild;

	[Header ("Indicators")]
	public Sprite SwordfishIndicator;
	public Sprite PufferIndicator;
	public Sprite OctopusIndicator;

	[Header ("Mermaid Tiles")]
	public Sprite Mermaid1;
	public Sprite Mermaid2;
	public Sprite Mermaid3;
	public Sprite Mermaid4;
	public Sprite Mermaid5;

	[Header ("Countdown Tiles")]
	public Sprite Countdown;
	public Sprite CountdownRed;
	public Sprite CountdownOrange;
	public Sprite CountdownYellow;
	public Sprite CountdownGreen;
	public Sprite CountdownBlue;
	public Sprite CountdownPurple;

	public Sprite CountdownInset;

	[Header ("Barnacle Tiles")]
	public Sprite Barnacle;
	public Sprite BarnacleCounter1;
	public Sprite BarnacleCounter2;
	public Sprite BarnacleCounter3;
	public Sprite BarnacleCounter4;

	public Sprite BarnacleRainbow;
	public Sprite BarnacleRed;
	public Sprite BarnacleOrange;
	public Sprite BarnacleYellow;
	public Sprite BarnacleGreen;
	public Sprite BarnacleBlue;
	public Sprite BarnaclePurple;

	[Header ("Clam Tile")]
	public Sprite Clamshell;
	public Sprite ClamRed;
	public Sprite ClamOrange;
	public Sprite ClamYellow;
	public Sprite ClamGreen;
	public Sprite ClamBlue;
	public Sprite ClamPurple;
	public Sprite ClamWild;
	public Sprite ClamGun;

	[Header ("Teapot Tiles")]
	public Sprite Teapot;
	public Sprite TeapotRed;
	public Sprite TeapotOrange;
	public Sprite TeapotYellow;
	public Sprite TeapotGreen;
	public Sprite TeapotBlue;
	public Sprite TeapotPurple;
	public Sprite SandDollarFull;
	public Sprite SandDollarHalf;
	public Sprite SandDollarQuarter;

	[Header ("Rainbow Stars")]
	public Sprite RainbowStar4;
	public Sprite RainbowStar5;
	public Sprite RainbowStar6;

	[Header ("Misc Tiles")]
	public Sprite Urchin;
	public Sprite UrchinSpined;
	public Sprite Bubble;
	public Sprite Trap;
	public Sprite Seaweed;
	public Sprite SeaweedMom;
	public Sprite EmptySquare;
	public Sprite BottleMessage;
	public Sprite BottleMessageCorked;
	public Sprite BottleMessageSealed;
	public Sprite BabyFish;
	public Sprite BabyFishColorful;
	public Sprite PearlOyster;
	public Sprite Pearl;

	[Header ("Nest Tiles")]
	public Sprite NestTopLeft;
	public Sprite NestTopLeftRed;
	public Sprite NestTopLeftOrange;
	public Sprite NestTopLeftYellow;
	public Sprite NestTopLeftGreen;
	public Sprite NestTopLeftBlue;
	public Sprite NestTopLeftPurple;
	/// <summary>
	/// Space inserts a 5-pixel gap between the corner groups in the Inspector and has no runtime
	/// effect.
	/// </summary>
	[Space (5)]
	public Sprite NestTopRight;
	public Sprite NestTopRightRed;
	public Sprite NestTopRightOrange;
	public Sprite NestTopRightYellow;
	public Sprite NestTopRightGreen;
	public Sprite NestTopRightBlue;
	public Sprite NestTopRightPurple;
	[Space (5)]
	public Sprite NestBotLeft;
	public Sprite NestBotLeftRed;
	public Sprite NestBotLeftOrange;
	public Sprite NestBotLeftYellow;
	public Sprite NestBotLeftGreen;
	public Sprite NestBotLeftBlue;
	public Sprite NestBotLeftPurple;
	[Space (5)]
	public Sprite NestBotRight;
	public Sprite NestBotRightRed;
	public Sprite NestBotRightOrange;
	public Sprite NestBotRightYellow;
	public Sprite NestBotRightGreen;
	public Sprite NestBotRightBlue;
	public Sprite NestBotRightPurple;

	[Header ("Beluga")]
	public Sprite Beluga1;
    public Sprite Beluga2;
    public Sprite Beluga3;
    public Sprite Beluga4;
    public Sprite Anemone;

	[Header ("Fishes")]
    public Sprite Puffer;
	public Sprite OctopusMulticolor;
	public Sprite NarwhalIdle;
	public Sprite RainbowFishIdle;
	public Sprite OctopusRed;
	public Sprite OctopusOrange;
	public Sprite OctopusYellow;
	public Sprite OctopusGreen;
	public Sprite OctopusBlue;
	public Sprite OctopusPurple;
	public Sprite SwordfishSideways;
	public Sprite SwordfishUpwards;

	[Header ("swimming fishes")]
	public Sprite SwordfishSwimming2x;
	public Sprite NarwhalSwimming;
	public Sprite RainbowFishSwimming;
	public Sprite OctopusSwimming;
	public Sprite PufferSwimming;

	[Header ("Portals")]
	public Sprite PortalIn;
	public Sprite PortalOut;

	[Header ("UI")]
	public Sprite CurrencyIcon;
	public Sprite LivesIcon;
	public Sprite LockIcon;
	public Sprite CheckmarkIcon;
	public Sprite MapButtonStars1;
	public Sprite MapButtonStars2;
	public Sprite MapButtonStars3;
	public Sprite MapLevelButtonUnlocked;
	public Sprite MapLevelButtonLocked;
	public Sprite LvUpPrize3;
	public Sprite LvUpPrizeEarned3;
	public Sprite PanelWhite;
    public Sprite[] fishPipes;
	public Sprite ButtonDisabled;
	public Sprite ButtonGreen;
	public Sprite PrizeLightOn;
	public Sprite PrizeLightOff;
	/// <summary>
	/// This header text is shown above the coinsStacks array in the Inspector.
	/// </summary>
	[Header ("25, 140, 300, 625, 1625, 3500")]
	public Sprite[] coinsStacks;

	/// <summary>
	/// Tests the color against the six Colors values in order; any other value returns
	/// PrismaticRed, never PrismaticWild.
	/// </summary>
	public Sprite PrismaticOfColor(ColorType color)
	{
		if (color == Colors.Red) 
		{
			return PrismaticRed;
		} 
		if (color == Colors.Orange) 
		{
			return PrismaticOrange;
		}
		if (color == Colors.Yellow) 
		{
			return PrismaticYellow;
		}
		if (color == Colors.Green) 
		{
			return PrismaticGreen;
		}
		if (color == Colors.Blue) 
		{
			return PrismaticBlue;
		}
		if (color == Colors.Purple) 
		{
			return PrismaticPurple;
		}
		return PrismaticRed;
	}

	/// <summary>
	/// Same mapping for countdown tiles; an unmatched color yields CountdownRed, and the plain
	/// Countdown sprite is never returned.
	/// </summary>
	public Sprite CountdownOfColor(ColorType color)
	{
		if (color == Colors.Red) 
		{
			return CountdownRed;
		} 
		if (color == Colors.Orange) 
		{
			return CountdownOrange;
		}
		if (color == Colors.Yellow) 
		{
			return CountdownYellow;
		}
		if (color == Colors.Green) 
		{
			return CountdownGreen;
		}
		if (color == Colors.Blue) 
		{
			return CountdownBlue;
		}
		if (color == Colors.Purple) 
		{
			return CountdownPurple;
		}
		return CountdownRed;
	}

	/// <summary>
	/// Maps the six colors to barnacle sprites; an unmatched color yields BarnacleRed rather than
	/// BarnacleRainbow.
	/// </summary>
	public Sprite BarnacleOfColor(ColorType color)
	{
		if (color == Colors.Red) 
		{
			return BarnacleRed;
		} 
		if (color == Colors.Orange) 
		{
			return BarnacleOrange;
		}
		if (color == Colors.Yellow) 
		{
			return BarnacleYellow;
		}
		if (color == Colors.Green) 
		{
			return BarnacleGreen;
		}
		if (color == Colors.Blue) 
		{
			return BarnacleBlue;
		}
		if (color == Colors.Purple) 
		{
			return BarnaclePurple;
		}
		return BarnacleRed;
	}

	/// <summary>
	/// Maps the six colors to octopus sprites; an unmatched color yields OctopusRed rather than
	/// OctopusMulticolor.
	/// </summary>
	public Sprite OctopusOfColor(ColorType color)
	{
		if (color == Colors.Red) 
		{
			return OctopusRed;
		} 
		if (color == Colors.Orange) 
		{
			return OctopusOrange;
		}
		if (color == Colors.Yellow) 
		{
			return OctopusYellow;
		}
		if (color == Colors.Green) 
		{
			return OctopusGreen;
		}
		if (color == Colors.Blue) 
		{
			return OctopusBlue;
		}
		if (color == Colors.Purple) 
		{
			return OctopusPurple;
		}
		return OctopusRed;
	}

    /// <summary>
    /// True for 21 sprites: the seven basic shells, the seven prismatic shells and the seven
    /// countdown sprites, the uncolored Countdown included; barnacle, clam and all other tile
    /// sprites return false.
    /// </summary>
    public bool IsMatchableSprite(Sprite sprite)
    {
        if (sprite == Wild ||
		    sprite == Red ||
		    sprite == Orange ||
		    sprite == Yellow ||
		    sprite == Green ||
    	    sprite == Blue ||
    	    sprite == Purple)
        {
            return true;
        }
        else if (sprite == PrismaticWild ||
		         sprite == PrismaticRed ||
    		     sprite == PrismaticOrange ||
		         sprite == PrismaticYellow ||
		         sprite == PrismaticGreen ||
		         sprite == PrismaticBlue ||
		         sprite == PrismaticPurple)
        {
            return true;
        }
        else if (sprite == Countdown ||
			     sprite == CountdownRed ||
			     sprite == CountdownOrange ||
			     sprite == CountdownYellow ||
			     sprite == CountdownGreen ||
			     sprite == CountdownBlue ||
			     sprite == CountdownPurple)
        {
            return true;
        }
        return false;
    }

	/// <summary>
	/// Accepts BarnacleRainbow and the six colored barnacles; the plain Barnacle and the
	/// BarnacleCounter sprites return false.
	/// </summary>
	public bool IsColorfulBarnacle(Sprite sprite)
	{
		if (sprite == BarnacleRainbow ||
			sprite == BarnacleRed ||
			sprite == BarnacleOrange ||
			sprite == BarnacleYellow ||
			sprite == BarnacleGreen ||
    		sprite == BarnacleBlue ||
    		sprite == BarnaclePurple)
			{
				return true;
			}
		return false;
	}

    /// <summary>
    /// Accepts ClamWild and the six colored clams; Clamshell and ClamGun return false.
    /// </summary>
    public bool IsColorfulClam(Sprite sprite)
    {
		if (sprite == ClamWild ||
		    sprite == ClamRed ||
		    sprite == ClamOrange ||
		    sprite == ClamYellow ||
		    sprite == ClamGreen ||
		    sprite == ClamBlue ||
		    sprite == ClamPurple)
		{
			return true;
		}
		return false;
    }
	/// <summary>
	/// True only for the five Mermaid sprites.
	/// </summary>
	public bool IsMermaid(Sprite sprite)
	{
		if (sprite == Mermaid1 || 
            sprite == Mermaid2 ||
            sprite == Mermaid3 ||
            sprite == Mermaid4 ||
            sprite == Mermaid5)
        {
			return true;
		}

		return false;
	}
	/// <summary>
	/// Accepts the plain Teapot and its six colored versions; the sand-dollar sprites in the same
	/// group return false.
	/// </summary>
	public bool IsTeapot(Sprite sprite)
	{
		if (sprite == Teapot ||
		    sprite == TeapotBlue ||
		    sprite == TeapotGreen ||
		    sprite == TeapotOrange ||
		    sprite == TeapotRed ||
		    sprite == TeapotPurple ||
		    sprite == TeapotYellow)
		{
			return true;
		}
		return false;
	} 
	/// <summary>
	/// Accepts OctopusMulticolor and the six colored octopuses; OctopusSwimming and
	/// OctopusIndicator return false.
	/// </summary>
	public bool IsOctopus(Sprite sprite)
	{
		if (sprite == OctopusMulticolor ||
		    sprite == OctopusBlue ||
		    sprite == OctopusGreen ||
		    sprite == OctopusOrange ||
		    sprite == OctopusRed ||
		    sprite == OctopusPurple ||
		    sprite == OctopusYellow)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Checks the four corner groups in turn and returns on the first hit, so 24 colored corner
	/// sprites qualify, while the plain NestTopLeft, NestTopRight, NestBotLeft and NestBotRight
	/// return false.
	/// </summary>
	public bool IsNestColorful(Sprite s)
	{
		if ((s == NestTopLeftRed) ||
		    (s == NestTopLeftOrange) ||
		    (s == NestTopLeftYellow) ||
		    (s == NestTopLeftGreen) ||
		    (s == NestTopLeftBlue) ||
		    (s == NestTopLeftPurple)) 
		{
			return true;
		}
		if ((s == NestTopRightRed) ||
    		(s == NestTopRightOrange) ||
    		(s == NestTopRightYellow) ||
    		(s == NestTopRightGreen) ||
    		(s == NestTopRightBlue) ||
    		(s == NestTopRightPurple)) 
		{
			return true;
		}
		if ((s == NestBotLeftRed) ||
		    (s == NestBotLeftOrange) ||
		    (s == NestBotLeftYellow) ||
		    (s == NestBotLeftGreen) ||
		    (s == NestBotLeftBlue) ||
		    (s == NestBotLeftPurple)) 
		{
			return true;
		}
		if ((s == NestBotRightRed) ||
		    (s == NestBotRightOrange) ||
		    (s == NestBotRightYellow) ||
		    (s == NestBotRightGreen) ||
		    (s == NestBotRightBlue) ||
		    (s == NestBotRightPurple)) 
		{
			return true;
		}
        return false;
    }
}
