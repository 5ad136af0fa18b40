/*
 * Backward walk. Entry sets a constant horizontal velocity from the LucyB constants and keeps
 * control on. Each frame it advances physics and, if CorrigirLado reports a side change, switches
 * to AndandoFrente. On exit, velocity is cleared only if it still equals the walk speed.
 */
using System;
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.LucyB.Estados
{
    public class EstadoAndandoTras : EstadoPersonagem
    {
        public EstadoAndandoTras(Personagem personagem) : base("AndandoTras", "CaminhandoTras", personagem)
        {
        }

        private float VelocidadeHorizontal
        {
            get { return Constantes.LucyB.Float("AndandoTras.VelocidadeHorizontal"); }
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
                   {
                       "Especial2EmPe",
                       "Especial1EmPe",
                       "TrafBaixoTrasEmPe", "TrafBaixoEmPe", "TrafCimaEmPe", "Agarrar", "TrafFrenteEmPe", "TrafTrasEmPe",
                       "TrafEmPe",
                       "PrepararDashTras", "PrepararPuloTras","PrepararPuloFrente",
                       "PrepararPuloReto",
                       "DefenderAbaixada", "DefenderEmPe", "Abaixar", "PararAndarTras"
                   };
        }

        protected override void OnInicializar()
        {
            // Control stays on so the listed actions, including PararAndarTras, can interrupt the
            // walk.
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(
                VelocidadeHorizontal,
                0,
                0,
                0,
                0,
                0);
        }

        public override void Finalizar()
        {
            // Comparing absolute values matches the walk speed in either direction. A different
            // speed set by something else meanwhile is left untouched. The comparison is exact
            // float equality.
            if (Math.Abs(personagem.Velocidade.X) == Math.Abs(VelocidadeHorizontal))
            {
                personagem.Velocidade = Microsoft.Xna.Framework.Vector2.Zero;
            }
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();
            // When CorrigirLado reports that the side changed, the backward walk is handed over to
            // AndandoFrente.
            bool ocorreuMudanca = CorrigirLado(false);

            if (ocorreuMudanca)
            {
                personagem.ControladorEstados.TrocarEstado("AndandoFrente", 1);
            }
        }
    }
}
