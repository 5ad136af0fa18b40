/*
 * Lucy's walk backwards. On entry it makes the character controllable and applies
 * VelocidadeHorizontal as the first physics value. Each frame it steps physics and then corrects
 * the facing side, switching to "AndandoFrente" if the side changed. On leaving, it stops the
 * character only when it is still moving at the walking speed.
 */
namespace Zalvovo.TrafMinimal.Personagens.Lucy.Estados
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Zalvovo.TrafMinimal.Jogabilidade;
    using Zalvovo.TrafMinimal.New;

    public class EstadoAndandoTras : EstadoPersonagem
    {
        public EstadoAndandoTras(Personagem personagem) : base("AndandoTras", "CaminhandoTras", personagem)
        {
        }

        private float VelocidadeHorizontal
        {
            get { return Constantes.Lucy.Float("AndandoTras.VelocidadeHorizontal"); }
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                "Especial2EmPe",
                "Especial1EmPe",
                "TrafBaixoTrasEmPe",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "Agarrar",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe",
                "PrepararDashTras",
                "PrepararPuloTras",
                "PrepararPuloFrente",
                "PrepararPuloReto",
                "DefenderAbaixada",
                "DefenderEmPe",
                "Abaixar",
                "PararAndarTras",
            };
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = true;
            // VelocidadeHorizontal is passed as stored, so its sign sets the walking direction.
            this.personagem.AplicarFisica(VelocidadeHorizontal, 0f, 0f, 0f, 0f, 0f, true);
        }

        public override void Finalizar()
        {
            // The absolute values are compared exactly. For example, with a walk speed of -2, a
            // velocity X of 2 counts as walking and is zeroed, while a velocity of 5 set by
            // something else is kept.
            if (Math.Abs(this.personagem.Velocidade.X) == Math.Abs(VelocidadeHorizontal))
            {
                this.personagem.Velocidade = Vector2.Zero;
            }
        }

        public override void Update(int frameAtual)
        {
            // Physics moves the character before the side check, so the switch below happens after
            // this frame's movement.
            this.personagem.AtualizarFisica();

            var ladoCorretoFoiAjustado = this.CorrigirLado(false);
            if (ladoCorretoFoiAjustado)
            {
                this.personagem.ControladorEstados.TrocarEstado("AndandoFrente");
            }
        }
    }
}
