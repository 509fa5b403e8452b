namespace mainAppWindow {
  internal abstract class verbBase {
  }
}
