/*
 * Event arguments holding a settable value of any type and a settable integer Return, which starts
 * at zero.
 */
using System;

namespace TORBENIX.Basics
{
  public class GenericEventArgs<T> : EventArgs
  {
    public GenericEventArgs() {}
    public GenericEventArgs(T value) {_value = value;}    
    private T _value;
    public T Value { get { return _value; } set{_value=value;}}
    private int _return;
    public int Return { get { return _return; } set { _return = value; } }
  }
}
