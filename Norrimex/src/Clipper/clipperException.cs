/*
 * The constructor writes the description to the console, then throws a plain System.Exception with
 * that text.
 */
using System;

namespace Clipper
{
  class clipperException : System.Exception
  {
    private string m_description;

    public clipperException(string description)
    {
      m_description = description;
      System.Console.WriteLine(m_description);
      throw new System.Exception (m_description);
    }
  }

}
