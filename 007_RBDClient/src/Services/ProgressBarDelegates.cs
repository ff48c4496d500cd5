using System;
using System.Drawing;
using RBD.Client.Services.Export;
using RBD.Common.EventArgs;

namespace RBD.Client.Services
{
    /// <summary>
    /// Делегат события OnProgressBarChange.
    /// </summary>
    /// <param name="T">Type контрола ProgressBar.</param>
    /// <param name="controlId">Идентификатор контрола ProgressBar.</param>
    /// <param name="e">Аргументы события с текущим состоянием ProgressBar.</param>
    public delegate void ProgressBarDelegate( Type T, string controlId, CustomEventArgs<int> e );

    /// <summary>
    /// Делегат события OnProgressBarChangeColor.
    /// </summary>
    /// <param name="T">Type контрола ProgressBar.</param>
    /// <param name="controlId">Идентификатор контрола ProgressBar.</param>
    /// <param name="e">Аргументы события с новым цветом ProgressBar.</param>
    public delegate void ProgressBarColorDelegate( Type T, string controlId, CustomEventArgs<Color> e);

    /// <summary>
    /// Делегат события OnProgressBarChangeText.
    /// </summary>
    /// <param name="T">Type контрола ProgressBar.</param>
    /// <param name="controlId">Идентификатор контрола ProgressBar.</param>
    /// <param name="e">Аргументы события с новым текстом ProgressBar.</param>
    public delegate void ProgressBarTextDelegate( Type T, string controlId, CustomEventArgs<string> e );
}
