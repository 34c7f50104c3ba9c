/*
 * Builds one shared GoalType instance for every kind of board goal, then answers questions about
 * them. InitializeGoalTypes must run before anything reads the fields. It fetches the global
 * references and creates each instance from a sprite in them, plus either a ColorType from Colors
 * or a Vector3 with a title and description, then fills the two lists. The query methods compare a
 * given GoalType against those instances. They group goals into families (basic, prismatic,
 * mermaid, sand dollar, fish) or map between a goal and the tiles that feed it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoalTypes : MonoBehaviour 
{
    /// <summary>
    /// Global references cached by SetRefs. Sprites are read through it, so it stays null until
    /// InitializeGoalTypes has run.
    /// </summary>
    private GlobalRefs r;

    /// <summary>
    /// NonSerialized keeps Unity from saving or showing these fields, so every one stays null until
    /// InitializeGoalTypes assigns it.
    /// </summary>
    [System.NonSerialized] public GoalType Red;
    [System.NonSerialized] public GoalType Orange;
    [System.NonSerialized] public GoalType Yellow;
    [System.NonSerialized] public GoalType Green;
    [System.NonSerialized] public GoalType Blue;
    [System.NonSerialized] public GoalType Purple;

    /// <summary>
    /// AnyPrismatic stands for the whole prismatic family and is built with a Vector3 and a
    /// description. The six colored prismatics below carry a ColorType and no description instead.
    /// </summary>
    [System.NonSerialized] public GoalType AnyPrismatic;
    [System.NonSerialized] public GoalType PrismaticRed;
    [System.NonSerialized] public GoalType PrismaticOrange;
    [System.NonSerialized] public GoalType PrismaticYellow;
    [System.NonSerialized] public GoalType PrismaticGreen;
    [System.NonSerialized] public GoalType PrismaticBlue;
    [System.NonSerialized] public GoalType PrismaticPurple;

    /// <summary>
    /// AnyMermaid carries the title and description for the family. The five numbered mermaids use
    /// a single space for both and are reached by position through MermaidGoalTypeOfIndex.
    /// </summary>
    [System.NonSerialized] public GoalType AnyMermaid;
    [System.NonSerialized] public GoalType Mermaid1;
    [System.NonSerialized] public GoalType Mermaid2;
    [System.NonSerialized] public GoalType Mermaid3;
    [System.NonSerialized] public GoalType Mermaid4;
    [System.NonSerialized] public GoalType Mermaid5;

    [System.NonSerialized] public GoalType Clamshell;
    [System.NonSerialized] public GoalType ClamColorful;
    [System.NonSerialized] public GoalType ClamGun;

    /// <summary>
    /// The six colored clams are built with an empty title and description, unlike Clamshell and
    /// ClamColorful.
    /// </summary>
    [System.NonSerialized] public GoalType ClamRed;
    [System.NonSerialized] public GoalType ClamOrange;
    [System.NonSerialized] public GoalType ClamYellow;
    [System.NonSerialized] public GoalType ClamGreen;
    [System.NonSerialized] public GoalType ClamBlue;
    [System.NonSerialized] public GoalType ClamPurple;

    [System.NonSerialized] public GoalType Urchin;
    [System.NonSerialized] public GoalType UrchinSpined;
    [System.NonSerialized] public GoalType Bubble;
    [System.NonSerialized] public GoalType Barnacle;
    [System.NonSerialized] public GoalType BarnacleColored;
    [System.NonSerialized] public GoalType Trap;
    [System.NonSerialized] public GoalType Seaweed;
    [System.NonSerialized] public GoalType SeaweedMom;
    [System.NonSerialized] public GoalType Countdown;
    [System.NonSerialized] public GoalType Teapot;
    [System.NonSerialized] public GoalType Beluga;
    /// <summary>
    /// Only RainbowStar5 gets a title and description and joins the tutorial list. RainbowStar4 and
    /// RainbowStar6 share its Vector3 but have empty strings.
    /// </summary>
    [System.NonSerialized] public GoalType RainbowStar4;
    [System.NonSerialized] public GoalType RainbowStar5;
    [System.NonSerialized] public GoalType RainbowStar6;
    [System.NonSerialized] public GoalType Anemone;
    [System.NonSerialized] public GoalType BottleMessage;
    [System.NonSerialized] public GoalType BottleMessageSealed;

    /// <summary>
    /// Nest and NestColorful share the title Nest and have no description.
    /// GoalTypeProductForGoalTile maps Nest to BabyFish but returns NestColorful unchanged.
    /// </summary>
    [System.NonSerialized] public GoalType Nest;
    [System.NonSerialized] public GoalType NestColorful;

    [System.NonSerialized] public GoalType BabyFish;
    [System.NonSerialized] public GoalType BabyFishColorful;

    [System.NonSerialized] public GoalType PearlOyster;
    [System.NonSerialized] public GoalType Pearl;

    /// <summary>
    /// SourceGoalTilesForGoal lists both of these for a SandDollar goal, and
    /// GoalTypeProductForGoalTile turns a quarter into SandDollar.
    /// </summary>
    [System.NonSerialized] public GoalType SandDollar;
    [System.NonSerialized] public GoalType SandDollarQuarter;

    [System.NonSerialized] public GoalType Portal;

    [System.NonSerialized] public GoalType Puffer;
    [System.NonSerialized] public GoalType Swordfish;
    [System.NonSerialized] public GoalType Octopus;

    /// <summary>
    /// Rebuilt in the order of the array literal each time InitializeGoalTypes runs.
    /// </summary>
    [System.NonSerialized] public List<GoalType> AllTutorialGoalTypes;
    /// <summary>
    /// This is public and lacks NonSerialized, so Unity may keep an inspector value here.
    /// InitializeGoalTypes replaces it with a new list each time it runs.
    /// </summary>
    public List<GoalType> AllTeapotableGoalTypes;

    /// <summary>
    /// Caches the global references so the constructors in InitializeGoalTypes can reach their
    /// sprites.
    /// </summary>
    private void SetRefs()
    {
        r = Util.GlobalRefs();
    }

    /// <summary>
    /// Must run before any other member here is used. Each call replaces every GoalType field and
    /// both lists with new objects.
    /// </summary>
    public void InitializeGoalTypes()
    {
        // This has to come first, because each constructor below reads a sprite through r, which
        // is null until then.
        SetRefs();
            
        // The basic colors use the ColorType overload. Reading Colors here triggers its static
        // constructor if it hasn't run yet, so its fields are filled in time.
        Red     = new GoalType(r.sprites.Red     ,Colors.Red   ,"Basic Red"   ,true);
        Orange  = new GoalType(r.sprites.Orange  ,Colors.Orange,"Basic Orange",true);
        Yellow  = new GoalType(r.sprites.Yellow  ,Colors.Yellow,"Basic Yellow",true);
        Green   = new GoalType(r.sprites.Green   ,Colors.Green ,"Basic Green" ,true);
        Blue    = new GoalType(r.sprites.Blue    ,Colors.Blue  ,"Basic Blue"  ,true);
        Purple  = new GoalType(r.sprites.Purple  ,Colors.Purple,"Basic Purple",true);

        // From here on, most entries use the overload taking a Vector3, a title and a description.
        // An empty string or a single space is passed where no text is set.
        AnyPrismatic    = new GoalType(r.sprites.PrismaticWild, Vector3.up * 60,"Prismatic", "Prismatic Shells change color every turn.",true);
        PrismaticRed    = new GoalType(r.sprites.PrismaticRed    ,Colors.Red   ,"Prismatic Red"   ,true);
        PrismaticOrange = new GoalType(r.sprites.PrismaticOrange ,Colors.Orange,"Prismatic Orange",true);
        PrismaticYellow = new GoalType(r.sprites.PrismaticYellow ,Colors.Yellow,"Prismatic Yellow",true);
        PrismaticGreen  = new GoalType(r.sprites.PrismaticGreen  ,Colors.Green ,"Prismatic Green" ,true);
        PrismaticBlue   = new GoalType(r.sprites.PrismaticBlue   ,Colors.Blue  ,"Prismatic Blue"  ,true);
        PrismaticPurple = new GoalType(r.sprites.PrismaticPurple ,Colors.Purple,"Prismatic Purple",true);
        
        AnyMermaid = new GoalType(r.sprites.Mermaid1  , Vector3.zero          ,"Mermaids",       "Help the mermaids reach the bottom!"             ,false);
        Mermaid1   = new GoalType(r.sprites.Mermaid1  , Vector3.zero          ," "       ," "                                             ,false);
        Mermaid2   = new GoalType(r.sprites.Mermaid2  , Vector3.zero          ," "       ," "                                             ,false);
        Mermaid3   = new GoalType(r.sprites.Mermaid3  , Vector3.zero          ," "       ," "                                             ,false);
        Mermaid4   = new GoalType(r.sprites.Mermaid4  , Vector3.zero          ," "       ," "                                             ,false);
        Mermaid5   = new GoalType(r.sprites.Mermaid5  , Vector3.zero          ," "       ," "                                             ,false);
        
        Clamshell      = new GoalType(r.sprites.Clamshell    , Vector3.up * 225     ,"Clam"           , "Match next to a Clam to collect it!"                      ,true);
        ClamColorful   = new GoalType(r.sprites.ClamWild     , Vector3.up * 225     ,"Colorful Clam"  , "Color-match next to a Colorful Clam shell to collect it!" ,true);
        ClamRed        = new GoalType(r.sprites.ClamRed      , Vector3.zero         ,string.Empty     , string.Empty ,true);
        ClamOrange     = new GoalType(r.sprites.ClamOrange   , Vector3.zero          ,string.Empty    , string.Empty ,true);
        ClamYellow     = new GoalType(r.sprites.ClamYellow , Vector3.zero          ,string.Empty    , string.Empty ,true);
        ClamGreen      = new GoalType(r.sprites.ClamGreen  , Vector3.zero          ,string.Empty    , string.Empty ,true);
        ClamBlue       = new GoalType(r.sprites.ClamBlue  , Vector3.zero          ,string.Empty     , string.Empty ,true);
        ClamPurple     = new GoalType(r.sprites.ClamPurple , Vector3.zero          ,string.Empty     , string.Empty ,true);
        ClamGun        = new GoalType(r.sprites.ClamGun      , Vector3.up * 225     ,"Clam Digger"    , "Make 3 matches next to the Clam Digger to find Clams!"           ,true);
        
        Urchin              = new GoalType(r.sprites.Urchin              , Vector3.down * 270 ,"Urchin"                ,"Urchin can be broken by swordfish and puffers."                      ,true)   ;
        UrchinSpined        = new GoalType(r.sprites.UrchinSpined        , Vector3.down * 270,"Spined Urchin"         , "Collect the Spined Urchin by using Swordfish or Puffer twice!"      ,true);
        Bubble              = new GoalType(r.sprites.Bubble              , Vector3.down * 270,"Bubble"                , "Match under the bubble to pop it!"                                  ,false);
        Barnacle            = new GoalType(r.sprites.Barnacle            , Vector3.up * 0      ,"Barnacle"              , "Match next to a Barnacle to break it!"                              ,true);
        BarnacleColored     = new GoalType(r.sprites.BarnacleRainbow     , Vector3.up * 225,"Colored Barnacle"  , "Make a color match next to a Colored Barnacle to break it!"        ,true);
        Trap                = new GoalType(r.sprites.Trap                , Vector3.up * 0     ,"Trap", "Match the same color next to a Trap to break it open!"                       ,true);
        Seaweed             = new GoalType(r.sprites.Seaweed             , Vector3.up * 100    ,"Seaweed"               , "Clear the Seaweed every move, or it will expand!"                   ,true);
        SeaweedMom          = new GoalType(r.sprites.SeaweedMom          , Vector3.down * 50   ,"Mother Weed"           , "Mother Weed makes Seaweed and can't be collected!"                  ,false);
        Countdown           = new GoalType(r.sprites.Countdown           , Vector3.down * 170  ,"Bomb Shell"            ,"Collect the Bomb Shells before they explode!"                        ,true);
        RainbowStar5        = new GoalType(r.sprites.RainbowStar5        , Vector3.down * 200 ,"Rainbow Star"        ,"Match every color next to a Rainbow Star to collect it!"             ,true);
        RainbowStar4        = new GoalType(r.sprites.RainbowStar4  , Vector3.down * 200  ,string.Empty ,string.Empty ,true);
        RainbowStar6        = new GoalType(r.sprites.RainbowStar6  , Vector3.down * 200  ,string.Empty  ,string.Empty ,true);        
        Teapot              = new GoalType(r.sprites.Teapot              , Vector3.down * 270 ,"Teapot"                 ,"Match the same color next to a Teapot to see what's inside!"          ,true);
        BottleMessage       = new GoalType(r.sprites.BottleMessage       , Vector3.down * 270 ,"Message In A Bottle"  ,"Make 2 matches next to the Bottle to collect the Message!"            ,true);
        BottleMessageSealed = new GoalType(r.sprites.BottleMessageSealed , Vector3.down * 270 ,"Sealed Message In A Bottle"  ,"Make 3 matches next to the Sealed Bottle to collect the Message!" ,true);
        
        Nest           = new GoalType(r.sprites.NestTopLeft     , Vector3.zero         , "Nest"          , string.Empty ,true);
        NestColorful   = new GoalType(r.sprites.NestTopLeftRed  , Vector3.zero         , "Nest"          , string.Empty ,true);
        BabyFish       = new GoalType(r.sprites.BabyFish        , Vector3.down * 270   ,"Baby Fish"     ,"Make a match next to the nest to hatch a Baby Fish."        ,false);
        BabyFishColorful       = new GoalType(r.sprites.BabyFishColorful        , Vector3.up * 220   ,"Colorful Baby Fish"     ,"Make a color match next to a colorful nest to hatch a Colorful Baby Fish."        ,false);
        
        SandDollar        = new GoalType(r.sprites.SandDollarFull    , Vector3.zero        , "Sand Dollar"      ,"Gather the Sand Dollar pieces to make them whole again!"         ,true);
        SandDollarQuarter = new GoalType(r.sprites.SandDollarQuarter , Vector3.zero        , "Sand Dollar Quarter"     ,string.Empty ,true);
        
        Puffer = new GoalType(r.sprites.Puffer   , Vector3.down * 100    ,"Puffer"     ,"Puffer breaks shells all around him!"      ,true);
        Swordfish = new GoalType(r.sprites.SwordfishSideways   , Vector3.down * 100    ,"Swordfish"  ,"Swordfish break shells in a row or column" ,true);
        Octopus = new GoalType(r.sprites.OctopusMulticolor   , Vector3.down * 100    ,"Octopus"  ,"Octopus breaks all shells of the same color!" ,true);
        Portal = new GoalType(r.sprites.PortalOut            , Vector3.down * 100,"Portals" ,"Portals warp tiles!", false);
        
        PearlOyster    = new GoalType(r.sprites.PearlOyster , Vector3.down * 100   ,"Pearl Oyster"  ,"Match next to the Oysters to collect the Pearls!"         ,true) ;
        Pearl = new GoalType(r.sprites.Pearl , Vector3.down * 100   ,"Pearl"  ,"Collect the Pearls!"         ,false) ;       
        
        Beluga = new GoalType(r.sprites.Beluga1, Vector3.down * 270    ,"Beluga"   ,"Make 3 matches next to a Beluga to blow Bubbles!"  ,true);

        Anemone = new GoalType(r.sprites.Anemone, Vector3.up * 250    ,"Sea Anemone"   ,"Use a Puffer or Swordfish to collect a Sea Anemone!"  ,true);

        // Holds one representative per family, such as AnyMermaid, AnyPrismatic and RainbowStar5,
        // rather than the numbered or colored variants.
        AllTutorialGoalTypes = new List<GoalType>(new GoalType[] {
            Clamshell,   Bubble,    Barnacle, BarnacleColored, Trap, Seaweed, 
            AnyMermaid,  Countdown, Urchin,   UrchinSpined,    RainbowStar5, Teapot,
            AnyPrismatic,  BottleMessage,   BabyFish,   SeaweedMom, PearlOyster, Portal,  ClamGun, ClamColorful,  Beluga, BabyFishColorful, Anemone
        });
            
        // Swordfish and Puffer are listed twice. Anything that counts entries or picks uniformly
        // from this list therefore weights them double against the single entries.
        AllTeapotableGoalTypes = new List<GoalType>(new GoalType[] {
            Swordfish,
            Swordfish,
            Puffer,
            Puffer,
            Octopus,
            Clamshell,
            Barnacle, BarnacleColored, Seaweed, 
            AnyMermaid,  Countdown, Urchin,   UrchinSpined,    
            AnyPrismatic,  BottleMessage, ClamColorful
        });
    }

    /// <summary>
    /// Returns the tile types that count toward a goal, as a new list on every call. Urchin gives
    /// Urchin and UrchinSpined, SandDollar gives both sand dollar types, Pearl gives PearlOyster
    /// and BabyFish gives Nest. Any other goal, such as Red or BabyFishColorful, gives a list
    /// holding just itself.
    /// </summary>
    public List<GoalType> SourceGoalTilesForGoal(GoalType goalType)
    {
        if (goalType == Urchin) {
            return new List<GoalType>(new GoalType[]{Urchin, UrchinSpined});
        } else if (goalType == SandDollar) {
            return new List<GoalType>(new GoalType[]{SandDollar, SandDollarQuarter});
        } else if (goalType == Pearl) {
            return new List<GoalType>(new GoalType[]{PearlOyster});
        } else if (goalType == BabyFish) {
            return new List<GoalType>(new GoalType[]{Nest});
        } 
        return new List<GoalType>(new GoalType[]{goalType});
    }

    /// <summary>
    /// Maps a tile type to the goal it counts toward, the reverse of SourceGoalTilesForGoal. For
    /// example, PearlOyster gives Pearl and UrchinSpined gives Urchin. Every other type,
    /// NestColorful included, maps to itself.
    /// </summary>
    public GoalType GoalTypeProductForGoalTile(GoalType goalType)
    {
        if (goalType == PearlOyster) {
            return Pearl;
        } else if (goalType == Nest) {
            return BabyFish;
        } else if (goalType == SandDollarQuarter) {
            return SandDollar;
        } else if (goalType == UrchinSpined) {
            return Urchin;
        } 
        return goalType;
    }

    /// <summary>
    /// True only for the six single-color basics. The prismatic colors carry the same ColorType
    /// values but return false here.
    /// </summary>
    public bool GoalTypeIsBasic(GoalType goalType)
    {
        if (goalType == Red || goalType == Orange || goalType == Yellow || goalType == Green || goalType == Blue || goalType == Purple) {
            return true;
        }    
        return false;
    }

    /// <summary>
    /// This is the union of the basic and prismatic checks. AnyPrismatic therefore counts as
    /// colored and matchable even though it was built without a ColorType.
    /// </summary>
    public bool GoalTypeIsColoredMatchable(GoalType goalType)
    {
        return GoalTypeIsBasic(goalType) || GoalTypeIsPrismatic(goalType);
    }

    /// <summary>
    /// Includes AnyMermaid as well as the five numbered mermaids.
    /// </summary>
    public bool GoalTypeIsMermaid(GoalType goalType)
    {
        if (goalType == AnyMermaid || goalType == Mermaid1 || goalType == Mermaid2 || goalType == Mermaid3 || goalType == Mermaid4 || goalType == Mermaid5) {
            return true;
        }    
        return false;
    }

    /// <summary>
    /// Matches the whole SandDollar and its quarter alike.
    /// </summary>
    public bool GoalTypeIsSandDollar(GoalType goalType)
    {
        if (goalType == SandDollar || goalType == SandDollarQuarter) {
            return true;
        }    
        return false;
    }

    /// <summary>
    /// Includes AnyPrismatic along with the six colored prismatics.
    /// </summary>
    public bool GoalTypeIsPrismatic(GoalType goalType)
    {
        if (goalType == AnyPrismatic || goalType == PrismaticRed || goalType == PrismaticOrange || goalType == PrismaticYellow || goalType == PrismaticGreen || goalType == PrismaticBlue || goalType == PrismaticPurple) {
            return true;
        }    
        return false;
    }

    /// <summary>
    /// Maps 0 to Mermaid1 through 4 to Mermaid5. Any other index, negative or above 4, falls back
    /// to Mermaid1; for example, 2 gives Mermaid3 and 7 gives Mermaid1.
    /// </summary>
    public GoalType MermaidGoalTypeOfIndex(int index)
    {
        switch (index)
        {
            case 0: {return Mermaid1;}
            case 1: {return Mermaid2;}
            case 2: {return Mermaid3;}
            case 3: {return Mermaid4;}
            case 4: {return Mermaid5;}
            default: {return Mermaid1;}
        }
    }

    /// <summary>
    /// True only for Puffer, Swordfish and Octopus; BabyFish and BabyFishColorful return false.
    /// </summary>
    public bool GoalTypeIsFish(GoalType goalType)
    {
        if (goalType == Puffer || goalType == Swordfish || goalType == Octopus)
        {
            return true;
        }
        return false;
    }


}
