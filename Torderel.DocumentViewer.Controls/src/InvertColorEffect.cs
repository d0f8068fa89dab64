/*
 * A pixel-shader effect that inverts colours; the compiled shader is loaded once from a component
 * resource and shared by every instance, and the rendered element reaches sampler register 0 as
 * Input.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace Torderel.DocumentViewer.Controls
{
    public class InvertColorEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty;

        private static PixelShader pixelShader;

        static InvertColorEffect()
        {
            InputProperty = RegisterPixelShaderSamplerProperty("Input", typeof(InvertColorEffect), 0);
            pixelShader = new PixelShader();
            pixelShader.UriSource = new Uri($"/Torderel.DocumentViewer.Images;component/Shader/InvertColor.ps", UriKind.Relative);
        }


        public InvertColorEffect()
        {
            PixelShader = pixelShader;
            // Pushes the current Input to the shader so the sampler is set from the start.
            UpdateShaderValue(InputProperty);
        }

        [System.ComponentModel.Browsable(false)]
        public Brush Input
        {
            get => (Brush)GetValue(InputProperty);
            set => SetValue(InputProperty, value);
        }
    }
}
