namespace mainAppWindow {
  using System;

  internal class verbPair {
    private readonly verb first;
    private readonly verb second;

    internal verbPair(verb first, verb second) {
      if (first.Value) {
        throw new ArgumentException(UIstrings.d101166, UIstrings.d101209);
      }

      if (!second.Value) {
        throw new ArgumentException(UIstrings.d101240, UIstrings.d101285);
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
