namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines a LegendPlaceholder for a <see cref="SciChartRadarSurface"/> that fills with the <see cref="LegendModifier"/>
    /// LegendViewModel -> IEnumerable bindings. For instance:
    /// 
    /// <code>
    /// <s:LegendPlaceholder ItemsSource="{Binding ElementName=sciChart, Path=RenderableSeries}">
    ///    <s:LegendPlaceholder.Resources>
    ///        <DataTemplate DataType="{x:Type s:FastLineRenderableSeries}">
    ///             <Border BorderBrush="Black" BorderThickness="1" Padding="3" Margin="0,0,8,8">
    ///                 <!-- Bind to d:LineRenderableSeries fields in your data model -->
    ///                 <Grid Background="#88FFFFFF">
    ///                        <Grid.ColumnDefinitions>
    ///                            <ColumnDefinition Width="Auto"></ColumnDefinition>
    ///                            <ColumnDefinition Width="100"></ColumnDefinition>
    ///                        </Grid.ColumnDefinitions>
    ///                        <Grid.RowDefinitions>
    ///                            <RowDefinition></RowDefinition>
    ///                            <RowDefinition></RowDefinition>
    ///                        </Grid.RowDefinitions>
    ///                        <TextBlock Grid.Column="0" Grid.Row="0" VerticalAlignment="Center" Text="{Binding DataSeries.TextData}" FontWeight="Light" Margin="0,0,5,0"/>
    ///                        <TextBlock Grid.Column="1" Grid.Row="0" HorizontalAlignment="Center" Text="{Binding StrokeThickness}" FontWeight="Light" Margin="0,0,5,0"/>
    ///                        <ComboBox Grid.Column="0" Grid.ColumnSpan="2" Grid.Row="1" Background="Transparent" SelectedItem="{Binding StrokeDashArray}" ItemsSource="{x:Static s:LineStyles.AllStyles}">
    ///                            <ComboBox.ItemTemplate>
    ///                                <DataTemplate>
    ///                                    <Path Height="20" Width="100" Stroke="Black" StrokeThickness="2" StrokeDashArray="{Binding}" Stretch="Fill" RenderOptions.EdgeMode="Aliased">
    ///                                        <Path.Data>
    ///                                            <PathGeometry>
    ///                                                <PathFigure StartPoint="0,0">
    ///                                                    <LineSegment Point="1,0" />
    ///                                                </PathFigure>
    ///                                            </PathGeometry>
    ///                                        </Path.Data>
    ///                                    </Path>
    ///                                </DataTemplate>
    ///                            </ComboBox.ItemTemplate>
    ///                        </ComboBox>
    ///                    </Grid>
    ///                </Border>
    ///             </DataTemplate>
    ///         </LegendPlaceholder.Resources>
    ///     </s:LegendPlaceholder>
    /// </code>
    /// 
    /// </summary>    
    public class RadarLegendPlaceHolder : LegendPlaceholder
    {
        /// <summary>
        /// The base constructor has already set the key to LegendPlaceholder. This assignment must
        /// stay in the constructor so the radar legend resolves its own style rather than the
        /// standard one.
        /// </summary>
        public RadarLegendPlaceHolder()
        {
            // The theme must provide a style keyed by RadarLegendPlaceHolder, spelled with a
            // capital H as the type is named. Without that style the control renders with no
            // template. A subclass must repeat this assignment to get its own look.
            this.DefaultStyleKey = typeof(RadarLegendPlaceHolder);
        }
    }
}
