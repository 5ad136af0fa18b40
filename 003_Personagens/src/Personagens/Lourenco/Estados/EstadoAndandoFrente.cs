/*
 * Walks Lourenco forward at a horizontal speed taken from the constants table, keeping control so
 * the listed actions can interrupt. It switches to AndandoTras when the side correction reports a
 * turn. Finalizar stops the character only if the speed is still exactly the walking speed.
 */
using System;
using System.Collections.Generic;
using Zalvovo.TrafMinimal.Jogabilidade;
using Zalvovo.TrafMinimal.New;

namespace Zalvovo.TrafMinimal.Personagens.Lourenco.Estados
{
    public class EstadoAndandoFrente : EstadoPersonagem
    {
        public EstadoAndandoFrente(Personagem personagem)
            : base("AndandoFrente", "AndaFrente", personagem)
        {
        }

        private float VelocidadeHorizontal
        {
            get
            {
                return Constantes.Lourenco.Float("AndandoFrente.VelocidadeHorizontal");
            }
        }

        protected override ICollection<string> GerarIdsProximasAcoesPossiveis()
        {
            return new List<string>
            {
                // prioridade mais alta
                "Especial2EmPe",
                "Especial1EmPe",
                "TrafBaixoTrasEmPe",
                "TrafBaixoEmPe",
                "TrafCimaEmPe",
                "Agarrar",
                "TrafFrenteEmPe",
                "TrafTrasEmPe",
                "TrafEmPe",
                "PrepararDashFrente",
                "PrepararPuloTras",
                "PrepararPuloFrente",
                "PrepararPuloReto",
                "DefenderAbaixado",
                "DefenderEmPe",
                "Abaixar",
                "PararAndarFrente"
                // prioridade mais baixa
            };
        }

        protected override void OnInicializar()
        {
            personagem.EstaControlavel = true;
            personagem.AplicarFisica(VelocidadeHorizontal, 0, 0, 0, 0, 0, true);
        }

        public override void Finalizar()
        {
            // Magnitudes are compared so either sign matches, and any other speed, such as one set
            // by whatever ended the walk, is left untouched.
            if (Math.Abs(personagem.Velocidade.X) == Math.Abs(VelocidadeHorizontal))
                personagem.Velocidade = Microsoft.Xna.Framework.Vector2.Zero;
        }

        public override void Update(int frameAtual)
        {
            personagem.AtualizarFisica();

            // A true result from the side correction switches the walk to AndandoTras.
            var virouAtras = CorrigirLado(false);

            if (virouAtras)
                personagem.ControladorEstados.TrocarEstado("AndandoTras", 1);
        }
    }
}
