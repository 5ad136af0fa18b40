/*
 * Drives the character walking backward. On entry the character becomes controllable and gets a
 * fixed horizontal speed from the constants table. Each update advances physics and checks facing.
 * If CorrigirLado reports a change, the state becomes "AndandoFrente". When the state ends, the
 * velocity is cleared only if it is still the walk speed.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoAndandoTras : EstadoPersonagem
    {
        public EstadoAndandoTras(Personagem personagem)
            : base("AndandoTras", "AndaTras", personagem)
        {
        }

        private float VelocidadeHorizontal
        {
            get
            {
                return Constantes.Lourenco.Float("AndandoTras.VelocidadeHorizontal");
            }
        }

        /// <summary>
        /// The list offers no "PrepararDashFrente" and no "AndarTras". "PararAndarTras" is listed
        /// instead.
        /// </summary>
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
                    "DefenderAbaixado",
                    "DefenderEmPe",
                    "Abaixar",
                    "PararAndarTras"
                };
        }

        protected override void OnInicializar()
        {
            this.personagem.EstaControlavel = true;
            // The speed is applied once here. AtualizarFisica then carries it forward on each
            // frame.
            this.personagem.AplicarFisica(this.VelocidadeHorizontal, 0, 0, 0, 0, 0, true);
        }

        public override void Finalizar()
        {
            // Velocity is cleared only while its size still equals the walk speed. If the walk
            // speed is 3 and velocity X is -3, it is cleared. If something changed it to -5, that
            // motion is kept.
            if (Math.Abs(this.personagem.Velocidade.X) == Math.Abs(this.VelocidadeHorizontal))
            {
                this.personagem.Velocidade = Vector2.Zero;
            }
        }

        public override void Update(int frameAtual)
        {
            this.personagem.AtualizarFisica();
            // CorrigirLado returns whether facing changed. Only then does the state switch to
            // walking forward.
            var mudarDeLado = this.CorrigirLado(false);

            if (mudarDeLado)
            {
                this.personagem.ControladorEstados.TrocarEstado("AndandoFrente");
            }
        }
    }
}
