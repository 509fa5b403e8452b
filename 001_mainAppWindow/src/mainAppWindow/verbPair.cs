/*
 * Holds two verbs in fixed roles. The constructor throws ArgumentException unless the first verb's
 * Value is false and the second's is true, so every verbPair holds (false, true).
 */
namespace mainAppWindow {
  using DBClassLibrary;
  using System;

  internal class verbPair {
    private readonly verb first;
    private readonly verb second;

    internal verbPair(verb first, verb second) {
      if (first.Value) {
        throw new ArgumentException(StringTable.Get(101166), StringTable.Get(101209));
      }

      if (!second.Value) {
        throw new ArgumentException(StringTable.Get(101240), StringTable.Get(101285));
      }

      this.first = first;
      this.second = second;
    }

    internal verb First {
      get {
        return this.first;
      }
    }

    internal verb Second {
      get {
        return this.second;
      }
    }
  }
}
