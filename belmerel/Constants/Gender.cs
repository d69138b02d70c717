/*
 * Two fixed values, Male then Female, for a person's gender.
 */
namespace belmerel.Constants;

public enum Gender
{
	Male,
	Female
}
