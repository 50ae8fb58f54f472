/*
 * Declares an empty public class with no fields or methods.
 */
using System.Security.Cryptography;

public class IOSInterface
{

}
