/*
 * A WPF pixel shader effect that loads a compiled shader from the application's resources. It
 * feeds the shader two inputs: the rendered element as sampler register 0, and the Colour property
 * as constant register 0. Colour defaults to white.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace NorbeNex
{
    public class ColourEffect : ShaderEffect
    {
        public static readonly DependencyProperty InputProperty = ShaderEffect.RegisterPixelShaderSamplerProperty("Input", typeof(ColourEffect), 0);

        public Brush Input
        {
            get { return (Brush)this.GetValue(InputProperty); }
            set { this.SetValue(InputProperty, value); }
        }

        public static readonly DependencyProperty ColourProperty = DependencyProperty.Register(
            "Colour", typeof(Color),
            typeof(ColourEffect),
            new UIPropertyMetadata(Color.FromRgb(255, 255, 255), PixelShaderConstantCallback(0)
        ));

        public Color Colour
        {
            get { return (Color)this.GetValue(ColourProperty); }
            set { this.SetValue(ColourProperty, value); }
        }

        public ColourEffect()
        {
            PixelShader = new PixelShader() { UriSource = new Uri("pack://application:,,,/shaders/colour.fxc") };
            // Pushing both properties once here sends the initial sampler and the default colour
            // to the shader before any property is assigned.
            base.UpdateShaderValue(InputProperty);
            base.UpdateShaderValue(ColourProperty);
        }
    }
}
