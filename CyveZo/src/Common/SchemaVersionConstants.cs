/*
 * Current version numbers for the schema (5) and the specific format (3); being const, they are
 * compiled into callers.
 */
namespace CyveZo.Common
{
	public static class SchemaVersionConstants
	{
		public const int CurrentSchemaVersion = 5;
		public const int CurrentSpecificFormatVersion = 3;
    }
}
