// Stand-in for the CSkin library (CCWin), written from how this project's code calls it.
// Only the enum values that the project's code names, plus the states the stand-in itself tracks.

namespace CCWin
{
    /// <summary>How CCSkinMain shows its caption text: None draws no text (FormMain shows images there).</summary>
    public enum TitleType
    {
        None,
        Title
    }
}

namespace CCWin.SkinClass
{
    /// <summary>Mouse state of a skinned control; selects NormlBack, MouseBack or DownBack.</summary>
    public enum ControlState
    {
        Normal,
        Hover,
        Pressed
    }

    /// <summary>Mouse state of a button drawn in a CCSkinMain caption.</summary>
    public enum ControlBoxState
    {
        Normal,
        Hover,
        Pressed
    }

    public enum RoundStyle
    {
        None,
        All,
        Right
    }
}

namespace CCWin.SkinControl
{
    /// <summary>Img: a SkinButton draws its NormlBack/MouseBack/DownBack images; None: a plain Button.</summary>
    public enum DrawStyle
    {
        None,
        Img
    }

    public enum ArtTextStyle
    {
        None
    }

    public enum AnimationType
    {
        HorizSlide,
        HorizBlind
    }

    public enum DecorationType
    {
        None
    }
}
