namespace RenraTix.Models.Dto
{
    /// <summary>
    /// Base of the XML request roots. Nothing reads a member of it or of the header and data
    /// types below, so they are empty.
    /// </summary>
    public class BaseRootDto { }

    public class BaseVersion { }

    public class BaseVersion6 { }

    public class BaseVersionV1 { }

    public class BaseVersionV4 { }

    public class BaseVersionV5 { }

    public class BaseVersionV51 { }

    public class OpitonObj { }
}
