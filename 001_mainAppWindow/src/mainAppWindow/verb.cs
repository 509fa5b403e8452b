/*
 * Immutable holder of one boolean, set at construction and read through Value.
 */
namespace mainAppWindow {
  internal class verb : verbBase {
    private readonly bool value;

    internal verb(bool value) {
      this.value = value;
    }

    internal bool Value {
      get {
        return this.value;
      }
    }
  }
}
