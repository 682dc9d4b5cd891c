namespace TXTextControl { class Placeholder {} }
namespace TXTextControl.Windows.Forms { class Placeholder {} }
